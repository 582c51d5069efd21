/*
 * Builds a line chart on the active worksheet from four rows of cells, rows 7 to 10, each read
 * from column 5 across InXP columns. Each row becomes one series with its own line, marker and
 * label style, and the chart's axis and hidden-cell settings are set at the end. Series are added
 * in a fixed order, so the label styling can reach them by position 1, 3 and 4 in the
 * SeriesCollection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using LogicNP.CryptoLicensing;
using System.Security;
namespace F4_PRO
{
    public sealed partial class ThisAddIn
    {


        /// <summary>
        /// Процедура для построения графиков.
        /// </summary>
        private void MultSesons(int InXP)
        {

            Excel.Worksheet WS = Application.ActiveSheet;
            Excel.ChartObjects chartObjects = WS.ChartObjects(Type.Missing);
            // The arguments are left, top, width and height in points, so the chart sits at a
            // fixed place on the sheet whatever data it shows.
            Excel.ChartObject MyChart = chartObjects.Add(499, 207, 550, 193);
            Excel.Chart ch1 = MyChart.Chart;
            ch1.ChartType = Excel.XlChartType.xlLineMarkers;






            Excel.SeriesCollection NwC = ch1.SeriesCollection();
            // The last column is InXP + 4, so the row holds exactly InXP cells: for InXP = 12 the
            // text is "R7C5:R7C16", which is columns E through P.
            string series = "R7C5:R7C" + (InXP + 3 + 1);
            // WS.Range is given this text as its address, so the R1C1 text is first converted to
            // A1 style.
            series = Application.ConvertFormula(series, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1);
            Excel.Series NwSes = NwC.NewSeries();
            NwSes.Name = Properties.Resources.StForSes;
            NwSes.Values = WS.Range[series];
            NwSes.Smooth = true;
            NwSes.Format.Line.Weight = 1.5f;
            NwSes.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0, 0, 0));
            NwSes.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(255, 0, 0));
            NwSes.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
            // The labels show only each point's value, with automatic text and no legend key,
            // leader lines, series name or category name.
            NwSes.ApplyDataLabels(Excel.XlDataLabelsType.xlDataLabelsShowValue, false, true, false, false, false, true, false);//Этот кусочек - метки данных

            // Index 1 is the series from row 7 only because it was the first series added to this
            // new chart. Adding or reordering series above would shift every index used below.
            ch1.SeriesCollection(1).DataLabels.Format.TextFrame2.TextRange.Font.Size = 8;
            ch1.SeriesCollection(1).DataLabels.Format.TextFrame2.TextRange.Font.Bold = Microsoft.Office.Core.MsoTriState.msoTrue;
            ch1.SeriesCollection(1).DataLabels.Format.Fill.ForeColor.Brightness = 0;
            ch1.SeriesCollection(1).DataLabels.Format.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0, 0, 0));
            // The non-breaking space is the thousands separator, so 12345 shows as "12 345".
            ch1.SeriesCollection(1).DataLabels.NumberFormat = "#\u00A0##0";
            ch1.SeriesCollection(1).DataLabels.Position = Excel.XlDataLabelPosition.xlLabelPositionAbove;

            // The same column span is used so all four series line up point by point.
            series = "R8C5:R8C" + (InXP + 3 + 1);
            series = Application.ConvertFormula(series, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1);
            Excel.Series NwInTend = NwC.NewSeries();//Укатиновка нового сериала
            NwInTend.Values = WS.Range[series];
            NwInTend.Name = Properties.Resources.Trend;
            // The trend line has no markers and no data labels, only a green dashed line.
            NwInTend.MarkerStyle = XlMarkerStyle.xlMarkerStyleNone;

            NwInTend.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0, 153, 51));
            NwInTend.Format.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
            NwInTend.Format.Line.Weight = 1.5f;

            series = "R9C5:R9C" + (InXP + 3 + 1);
            series = Application.ConvertFormula(series, XlReferenceStyle.xlR1C1, XlReferenceStyle.xlA1);
            Excel.Series St25 = NwC.NewSeries();//Укатиновка нового сериала
            St25.Values = WS.Range[series];
            St25.Name = Properties.Resources.StTop;
            St25.Smooth = true;
            St25.Format.Line.Weight = 1f;
            St25.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0, 0, 255));
            St25.MarkerStyle = XlMarkerStyle.xlMarkerStyleNone;
            St25.Format.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineSysDash;
            St25.ApplyDataLabels(Excel.XlDataLabelsType.xlDataLabelsShowValue, false, true, false, false, false, true, false);//Этот кусочек - метки данных

            // Index 3 is the series from row 9 because it was the third series added.
            ch1.SeriesCollection(3).DataLabels.Format.TextFrame2.TextRange.Font.Size = 7;
            ch1.SeriesCollection(3).DataLabels.Format.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0, 0, 255));
            ch1.SeriesCollection(3).DataLabels.NumberFormat = "#\u00A0##0";
            ch1.SeriesCollection(3).DataLabels.Position = Excel.XlDataLabelPosition.xlLabelPositionAbove;

            series = "R10C5:R10C" + (InXP + 3 + 1);
            series = Application.ConvertFormula(series, XlReferenceStyle.xlR1C1, XlReferenceStyle.xlA1);
            Excel.Series St75 = NwC.NewSeries();//Укатиновка нового сериала
            St75.Values = WS.Range[series];
            St75.Name = Properties.Resources.StBot;
            St75.Smooth = true;
            St75.Format.Line.Weight = 1f;
            St75.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(255, 0, 0));
            St75.MarkerStyle = XlMarkerStyle.xlMarkerStyleNone;
            St75.Format.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineSysDash;
            St75.ApplyDataLabels(Excel.XlDataLabelsType.xlDataLabelsShowValue, false, true, false, false, false, true, false);//Этот кусочек - метки данных

            // Index 4 is the series from row 10, the fourth series added.
            ch1.SeriesCollection(4).DataLabels.Format.TextFrame2.TextRange.Font.Size = 7;
            ch1.SeriesCollection(4).DataLabels.Format.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(255, 0, 0));
            ch1.SeriesCollection(4).DataLabels.NumberFormat = "#\u00A0##0";
            // These labels go below the line, while row 9's labels go above, so the two sets of
            // labels are placed on opposite sides of their lines.
            ch1.SeriesCollection(4).DataLabels.Position = Excel.XlDataLabelPosition.xlLabelPositionBelow;

            Excel.Axis valueAxis;
            //Получаем значение оса Y.
            valueAxis = (Excel.Axis)ch1.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);
            valueAxis.TickLabels.Font.Size = 8;
            // With this false, values in hidden rows or columns of the source ranges still appear
            // on the chart.
            ch1.PlotVisibleOnly = false;



        }




    }
}
