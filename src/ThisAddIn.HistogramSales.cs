/*
 * Builds a sales histogram on the active worksheet from rows 3 to 7 of a block that starts at
 * column D and whose width the caller sets. Row 3 becomes clustered columns with value labels.
 * Rows 4 to 6 become lines on the secondary value axis. Row 7 becomes a dashed line on the primary
 * axis beside the columns. Each row range is built in R1C1 form and converted to A1 before it is
 * read from the sheet.
 */
namespace F4_PRO
{
    using System;
    using System.Windows.Forms;
    using Microsoft.Office.Interop.Excel;
    using LogicNP.CryptoLicensing;

    public partial class ThisAddIn
    {
        /// <summary>
        /// dlinna sets both the chart width (71 points per unit) and the last column read; each
        /// series spans dlinna + 1 cells, from column 4 to column dlinna + 4.
        /// </summary>
        private void HistogramSales(long dlinna)
        {
            Worksheet firstSheet = Application.ActiveSheet;
            ChartObjects chartObjects = firstSheet.ChartObjects();
            // Left 49, top 102 and height 250 points are fixed; with dlinna = 5 the width is 355
            // points.
            ChartObject eChartObject = chartObjects.Add(49, 102, dlinna * 71, 250);
            Chart eChart = eChartObject.Chart;
            SeriesCollection seriesCollection;
            seriesCollection = eChart.SeriesCollection();
            //-------------------------------------
            string sFormula = "R3C4:R3C" + (dlinna + 4);
            // For dlinna = 5 this turns R3C4:R3C9 into $D$3:$I$3, the A1 form that Range is given
            // below.
            sFormula = Application.ConvertFormula(sFormula, XlReferenceStyle.xlR1C1,
                                  XlReferenceStyle.xlA1,
                                  Type.Missing, Type.Missing);

            Series fSeries;
            fSeries = seriesCollection.NewSeries();

            fSeries.ChartType = XlChartType.xlColumnClustered;
            fSeries.Values = firstSheet.Range[sFormula, Type.Missing];
            fSeries.ApplyDataLabels(XlDataLabelsType.xlDataLabelsShowValue);

            DataLabels fDataLabels = fSeries.DataLabels();
                // Labels sit inside the base of each column, and their fill takes the theme
                // background colour.
                fDataLabels.Position = XlDataLabelPosition.xlLabelPositionInsideBase;
                fDataLabels.Format.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorBackground1;
                // Groups thousands with a non-breaking space, so 12345 shows as 12 345.
                fDataLabels.NumberFormat = "#\u00A0##0";
            //-------------------------------------
                sFormula = "R4C4:R4C" + (dlinna + 4);
                sFormula = Application.ConvertFormula(sFormula, XlReferenceStyle.xlR1C1,
                                  XlReferenceStyle.xlA1,
                                  Type.Missing, Type.Missing);

                Series f1Series;
            f1Series = seriesCollection.NewSeries();
            f1Series.ChartType = XlChartType.xlXYScatterLines;
            f1Series.Values = firstSheet.Range[sFormula, Type.Missing];
            // On the secondary axis, rows 4 to 6 are scaled independently of the row 3 columns.
            f1Series.AxisGroup = XlAxisGroup.xlSecondary;
            //-------------------------------------
            sFormula = "R5C4:R5C" + (dlinna + 4);
            sFormula = Application.ConvertFormula(sFormula, XlReferenceStyle.xlR1C1,
                                  XlReferenceStyle.xlA1,
                                  Type.Missing, Type.Missing);

            Series f2Series;
            f2Series = seriesCollection.NewSeries();
            f2Series.ChartType = XlChartType.xlXYScatterLines;
            f2Series.Values = firstSheet.Range[sFormula, Type.Missing];
            f2Series.AxisGroup = XlAxisGroup.xlSecondary;
            //-------------------------------------
            sFormula = "R6C4:R6C" + (dlinna + 4);
            sFormula = Application.ConvertFormula(sFormula, XlReferenceStyle.xlR1C1,
                                  XlReferenceStyle.xlA1,
                                  Type.Missing, Type.Missing);

            Series f3Series;
            f3Series = seriesCollection.NewSeries();
            f3Series.ChartType = XlChartType.xlXYScatterLines;
            f3Series.Values = firstSheet.Range[sFormula, Type.Missing];
            f3Series.AxisGroup = XlAxisGroup.xlSecondary;
            //-------------------------------------
            sFormula = "R7C4:R7C" + (dlinna + 4);
            sFormula = Application.ConvertFormula(sFormula, XlReferenceStyle.xlR1C1,
                                  XlReferenceStyle.xlA1,
                                  Type.Missing, Type.Missing);

            Series f4Series;
            f4Series = seriesCollection.NewSeries();
            f4Series.ChartType = XlChartType.xlXYScatterLines;
            f4Series.Values = firstSheet.Range[sFormula, Type.Missing];
            // Unlike rows 4 to 6, row 7 stays on the primary axis and shares the columns' scale;
            // the dash sets it apart from the other lines.
            f4Series.AxisGroup = XlAxisGroup.xlPrimary;
            f4Series.Format.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
            //-------------------------------------
            Axis posAxis = eChart.Axes(
                        XlAxisType.xlValue,
                        XlAxisGroup.xlPrimary);
            // The series carry no names, so the legend is removed.
            eChart.Legend.Delete();
            // Values in hidden rows or columns stay plotted, so hiding part of the block on the
            // sheet does not drop it from the chart.
            eChart.PlotVisibleOnly = false;
        }
    }
}
