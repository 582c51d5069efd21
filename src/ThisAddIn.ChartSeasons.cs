/*
 * Draws a smoothed line chart with diamond markers on the active worksheet from the first entry of
 * a list of season data, plotting its first InXP values. Each point gets a bold value label above
 * it, and a data table is shown under the plot. When InXP is zero, the count stored on that first
 * entry is used instead. The value axis is padded by a tenth of the series' extremes.
 */
using System;
using Microsoft.Office.Tools.Excel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Permissions;
using Microsoft.Win32;
using LogicNP.CryptoLicensing;
using System.Security.Cryptography;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using System.Drawing;
using F4_PRO.Properties;

namespace F4_PRO
{
    public partial class ThisAddIn
    {

        #region / Sessions

        /// <summary>
        /// Only SesLists[0] is read, and only after the chart has been added, so an empty list
        /// leaves an empty chart on the sheet before the indexer throws.
        /// </summary>
        private void ChartSesons(
            List<SesData> SesLists,
            int InXP
            )
        {


            


            Microsoft.Office.Interop.Excel.Worksheet sheet = Application.ActiveSheet;
            ChartObjects NCharObjects = sheet.ChartObjects();
            // The chart is placed 5 points from the left and 90 from the top, and is 630 by 270
            // points.
            ChartObject NChart = NCharObjects.Add(5, 90, 630, 270);

            Microsoft.Office.Interop.Excel.Chart chart;
            chart = NChart.Chart;

            if (InXP == 0)
            { InXP = SesLists[0].InXP; }

            chart.ChartType = XlChartType.xlLineMarkers;
            
            



            chart.HasTitle=true;

            chart.HasDataTable = true;

            SeriesCollection NSeriess = chart.SeriesCollection(Type.Missing);//Microsoft.Office.Interop.Excel.SeriesCollection stored in a variable.
            Series Sess = NSeriess.NewSeries();


            
            

            // GetRange throws if InXP exceeds the Ses count; with 12 values and InXP 6, the first
            // six are plotted.
            Sess.Values = SesLists[0].Ses.GetRange(0, InXP).ToArray();
            Sess.Name = Properties.Resources.StSes;

            Sess.Smooth = true;

            Sess.Format.Line.Weight = 1.4f;
            Sess.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0, 0, 0));
            Sess.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0, 255, 0));
            Sess.MarkerStyle = XlMarkerStyle.xlMarkerStyleDiamond;

            Sess.ApplyDataLabels(XlDataLabelsType.xlDataLabelsShowValue,false,true,false,false,false,true,false);

            chart.SeriesCollection(1).DataLabels.Format.TextFrame2.TextRange.Font.Size = 7;
            chart.SeriesCollection(1).DataLabels.Format.TextFrame2.TextRange.Font.Bold = Microsoft.Office.Core.MsoTriState.msoTrue;
            chart.SeriesCollection(1).DataLabels.Format.Fill.ForeColor.Brightness = 0;
            chart.SeriesCollection(1).DataLabels.Format.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0, 0, 0));
            chart.SeriesCollection(1).DataLabels.NumberFormat = "#\u00A0##0,00";
            chart.SeriesCollection(1).DataLabels.Position = XlDataLabelPosition.xlLabelPositionAbove;




            chart.Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary).TickLabels.Font.Size = 8;
            chart.PlotVisibleOnly = false;
            // Minimum and maximum come from all of Ses, not only the plotted range; for values
            // from 200 to 500 the axis runs from 180 to 550.
            chart.Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary).MinimumScale = (SesLists[0].Ses.Min()) - (SesLists[0].Ses.Min())*0.1;
            chart.Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary).MaximumScale = (SesLists[0].Ses.Max()) + (SesLists[0].Ses.Max())*0.1;
        }

        #endregion



    }
}
