namespace F4_PRO
{
    using System;
    using System.Windows.Forms;
    using Microsoft.Office.Interop.Excel;
    using LogicNP.CryptoLicensing;

    public partial class ThisAddIn
    {
        private void HistogramSales(long dlinna)
        {
            Worksheet firstSheet = Application.ActiveSheet;
            ChartObjects chartObjects = firstSheet.ChartObjects();
            ChartObject eChartObject = chartObjects.Add(49, 102, dlinna * 71, 250);
            Chart eChart = eChartObject.Chart;
            SeriesCollection seriesCollection;
            seriesCollection = eChart.SeriesCollection();
            //-------------------------------------
            string sFormula = "R3C4:R3C" + (dlinna + 4);
            sFormula = Application.ConvertFormula(sFormula, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlR1C1,
                                  Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1,
                                  Type.Missing, Type.Missing);

            Microsoft.Office.Interop.Excel.Series fSeries;
            fSeries = seriesCollection.NewSeries();

            fSeries.ChartType = Microsoft.Office.Interop.Excel.XlChartType.xlColumnClustered;
            fSeries.Values = firstSheet.Range[sFormula, Type.Missing];
            fSeries.ApplyDataLabels(Microsoft.Office.Interop.Excel.XlDataLabelsType.xlDataLabelsShowValue);

            Microsoft.Office.Interop.Excel.DataLabels fDataLabels = fSeries.DataLabels();
                fDataLabels.Position = Microsoft.Office.Interop.Excel.XlDataLabelPosition.xlLabelPositionInsideBase;
                fDataLabels.Format.Fill.ForeColor.ObjectThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorBackground1;
                fDataLabels.NumberFormat = "#\u00A0##0";
            //-------------------------------------
                sFormula = "R4C4:R4C" + (dlinna + 4);
                sFormula = Application.ConvertFormula(sFormula, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlR1C1,
                                  Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1,
                                  Type.Missing, Type.Missing);

                Microsoft.Office.Interop.Excel.Series f1Series;
            f1Series = seriesCollection.NewSeries();
            f1Series.ChartType = Microsoft.Office.Interop.Excel.XlChartType.xlXYScatterLines;
            f1Series.Values = firstSheet.Range[sFormula, Type.Missing];
            f1Series.AxisGroup = Microsoft.Office.Interop.Excel.XlAxisGroup.xlSecondary;
            //-------------------------------------
            sFormula = "R5C4:R5C" + (dlinna + 4);
            sFormula = Application.ConvertFormula(sFormula, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlR1C1,
                                  Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1,
                                  Type.Missing, Type.Missing);

            Microsoft.Office.Interop.Excel.Series f2Series;
            f2Series = seriesCollection.NewSeries();
            f2Series.ChartType = Microsoft.Office.Interop.Excel.XlChartType.xlXYScatterLines;
            f2Series.Values = firstSheet.Range[sFormula, Type.Missing];
            f2Series.AxisGroup = Microsoft.Office.Interop.Excel.XlAxisGroup.xlSecondary;
            //-------------------------------------
            sFormula = "R6C4:R6C" + (dlinna + 4);
            sFormula = Application.ConvertFormula(sFormula, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlR1C1,
                                  Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1,
                                  Type.Missing, Type.Missing);

            Microsoft.Office.Interop.Excel.Series f3Series;
            f3Series = seriesCollection.NewSeries();
            f3Series.ChartType = Microsoft.Office.Interop.Excel.XlChartType.xlXYScatterLines;
            f3Series.Values = firstSheet.Range[sFormula, Type.Missing];
            f3Series.AxisGroup = Microsoft.Office.Interop.Excel.XlAxisGroup.xlSecondary;
            //-------------------------------------
            sFormula = "R7C4:R7C" + (dlinna + 4);
            sFormula = Application.ConvertFormula(sFormula, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlR1C1,
                                  Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1,
                                  Type.Missing, Type.Missing);

            Microsoft.Office.Interop.Excel.Series f4Series;
            f4Series = seriesCollection.NewSeries();
            f4Series.ChartType = Microsoft.Office.Interop.Excel.XlChartType.xlXYScatterLines;
            f4Series.Values = firstSheet.Range[sFormula, Type.Missing];
            f4Series.AxisGroup = Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary;
            f4Series.Format.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
            //-------------------------------------
            Microsoft.Office.Interop.Excel.Axis posAxis = eChart.Axes(
                        Microsoft.Office.Interop.Excel.XlAxisType.xlValue,
                        Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary);
            eChart.Legend.Delete();
            eChart.PlotVisibleOnly = false;
        }
    }
}
