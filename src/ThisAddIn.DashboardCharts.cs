/*
 * Builds two embedded charts on whichever sheet is active in Excel. One is a line chart of four or
 * five rows read from the sheet named by listName. The other is a zero-gap column chart made from
 * a two-row block of the active sheet. Each call adds a new ChartObject and never removes an older
 * one, so repeated calls stack charts on the sheet.
 */
namespace F4_PRO
{
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.Excel;
    using Microsoft.Office.Tools.Excel;
    using System;
    using System.Drawing;
    using System.Reflection;

    public sealed partial class ThisAddIn
    {
        /// <summary>
        /// The chart sits 49 points from the left and is 1000 points wide, with verh as its top and
        /// niz as its height. Each series takes its name from columns 2 to 4 of its row and its
        /// values from column 5 through column dlinna. For example, dlinna 20 and listName "Data"
        /// give the values "Data!R2C5:R2C20".
        /// </summary>
        private void GrafikTrendModelForecast(long dlinna, long Shirina, int verh, int niz, string listName)
        {
            Microsoft.Office.Interop.Excel.Worksheet sourceSheet = (Microsoft.Office.Interop.Excel.Worksheet) Application.ActiveSheet;
            Microsoft.Office.Interop.Excel.ChartObject chartObject = ((Microsoft.Office.Interop.Excel.ChartObjects) sourceSheet.ChartObjects(Missing.Value)).Add(49.0, verh, 1000.0, niz);
            chartObject.Chart.ChartType = XlChartType.xlLineMarkers;
            Microsoft.Office.Interop.Excel.SeriesCollection seriesCollection = (Microsoft.Office.Interop.Excel.SeriesCollection) chartObject.Chart.SeriesCollection(Missing.Value);
            Microsoft.Office.Interop.Excel.Series series1 = seriesCollection.NewSeries();
            // In SERIES(name, categories, values, order) the categories slot is empty, so Excel
            // numbers the points along the axis; placeholder {1} prefixes the name range with the
            // sheet and {0} is the whole values reference.
            series1.FormulaR1C1 = string.Format("=SERIES({1}!R2C2:R2C4,,{0},1)", listName + "!R2C5:R2C" + dlinna, listName);
            series1.Format.Line.Weight = 1.5f;
            series1.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0, 0, 0));
            // The line stays black while the fill colour sets the diamond markers to red.
            series1.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0xff, 0, 0));
            series1.MarkerStyle = XlMarkerStyle.xlMarkerStyleDiamond;
            Microsoft.Office.Interop.Excel.Series series2 = seriesCollection.NewSeries();
            series2.FormulaR1C1 = string.Format("=SERIES({1}!R3C2:R3C4,,{0},1)", listName + "!R3C5:R3C" + dlinna, listName);
            series2.Format.Line.Weight = 1.5f;
            series2.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0x33, 0x99, 0x33));
            series2.MarkerStyle = XlMarkerStyle.xlMarkerStyleNone;
            series2.Format.Line.DashStyle = MsoLineDashStyle.msoLineDash;
            Microsoft.Office.Interop.Excel.Series series3 = seriesCollection.NewSeries();
            series3.FormulaR1C1 = string.Format("=SERIES({1}!R4C2:R4C4,,{0},1)", listName + "!R4C5:R4C" + dlinna, listName);
            // Smooth turns the dashed trend lines into curves instead of straight segments between
            // points.
            series3.Smooth = true;
            series3.Format.Line.Weight = 1f;
            series3.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0, 0, 0xff));
            series3.MarkerStyle = XlMarkerStyle.xlMarkerStyleNone;
            series3.Format.Line.DashStyle = MsoLineDashStyle.msoLineSysDash;
            Microsoft.Office.Interop.Excel.Series series4 = seriesCollection.NewSeries();
            series4.FormulaR1C1 = string.Format("=SERIES({1}!R5C2:R5C4,,{0},1)", listName + "!R5C5:R5C" + dlinna, listName);
            series4.Smooth = true;
            series4.Format.Line.Weight = 1f;
            series4.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0xff, 0, 0));
            series4.MarkerStyle = XlMarkerStyle.xlMarkerStyleNone;
            series4.Format.Line.DashStyle = MsoLineDashStyle.msoLineSysDash;
            // A fifth series, read from row 6, is added only when Shirina equals 6; any other
            // value leaves four series.
            if (Shirina == 6L)
            {
                Microsoft.Office.Interop.Excel.Series series5 = seriesCollection.NewSeries();
                series5.FormulaR1C1 = string.Format("=SERIES({1}!R6C2:R6C4,,{0},1)", listName + "!R6C5:R6C" + dlinna, listName);
                series5.Smooth = true;
                series5.Format.Line.Weight = 1.5f;
                series5.MarkerStyle = XlMarkerStyle.xlMarkerStyleNone;
                series5.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0xff, 0, 0));
                // Series indexes are 1-based in the order added, so index 4 is the row 5 series.
                chartObject.Chart.SeriesCollection(4).MarkerStyle = XlMarkerStyle.xlMarkerStyleNone;
            }
            else
            {
                chartObject.Chart.SeriesCollection(3).MarkerStyle = XlMarkerStyle.xlMarkerStyleNone;
            }
            Microsoft.Office.Interop.Excel.Axis axis = (Microsoft.Office.Interop.Excel.Axis) chartObject.Chart.Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary);
            axis.TickLabels.Font.Size = 8;
            // Setting this to false keeps data in hidden rows or columns on the chart.
            chartObject.Chart.PlotVisibleOnly = false;
        }

        /// <summary>
        /// The chart has a fixed position: left 49, top 400, width 450, height 193. Values come
        /// from row 14 and labels from row 13, both from column 5 through column dlinna + 4. For
        /// example, dlinna 10 gives R14C5:R14C14, which converts to $E$14:$N$14.
        /// </summary>
        private void Histogram(long dlinna)
        {
            Microsoft.Office.Interop.Excel.Worksheet sourceSheet = (Microsoft.Office.Interop.Excel.Worksheet) Application.ActiveSheet;
            Microsoft.Office.Interop.Excel.ChartObject chartObject = ((Microsoft.Office.Interop.Excel.ChartObjects) sourceSheet.ChartObjects(Missing.Value)).Add(49.0, 400.0, 450.0, 193.0);
            Microsoft.Office.Interop.Excel.SeriesCollection seriesCollection = (Microsoft.Office.Interop.Excel.SeriesCollection) chartObject.Chart.SeriesCollection(Missing.Value);
            // The Range indexer takes A1 notation, so the R1C1 text is converted first.
            string sourceName = (string) Application.ConvertFormula("R14C5:R14C" + (dlinna + 4L), XlReferenceStyle.xlR1C1, XlReferenceStyle.xlA1, Missing.Value, Missing.Value);
            chartObject.Chart.ChartType = XlChartType.xlColumnClustered;
            chartObject.Chart.SetSourceData(sourceSheet.Range[sourceName, Missing.Value], Missing.Value);
            // A gap width of zero makes adjacent columns touch, which gives the histogram look.
            chartObject.Chart.ChartGroups(1).GapWidth = 0;
            string xValuesName = (string) Application.ConvertFormula("R13C5:R13C" + (dlinna + 4L), XlReferenceStyle.xlR1C1, XlReferenceStyle.xlA1, Missing.Value, Missing.Value);
            // SetSourceData created this single series, so its category labels can only be set
            // after that call.
            Microsoft.Office.Interop.Excel.Series series1 = seriesCollection.Item(1);
            series1.XValues = sourceSheet.Range[xValuesName, Missing.Value];
            Microsoft.Office.Interop.Excel.Axis axis = (Microsoft.Office.Interop.Excel.Axis) chartObject.Chart.Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary);
            chartObject.Chart.SeriesCollection(1).Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0, 0, 0));
            chartObject.Chart.SeriesCollection(1).Format.line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0xff, 0, 0));
            // With only one series, the legend would add nothing to the chart.
            chartObject.Chart.Legend.Delete();
            chartObject.Chart.PlotVisibleOnly = false;
        }
    }
}
