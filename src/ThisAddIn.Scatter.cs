/*
 * Adds an XY scatter chart of rows 11–12, columns 3 to dlinna+4, to the active sheet, with a black
 * first series and no value-axis labels or title.
 */
using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Excel;
using System.Drawing;



namespace F4_PRO
{
    public partial class ThisAddIn
    {
        void Rasseinia(long dlinna)
        {
            Excel.Worksheet sheet = (Excel.Worksheet)Application.ActiveSheet;
            Excel.ChartObjects myCharts = (Excel.ChartObjects)sheet.ChartObjects(Type.Missing);
            // Left, top, width and height are in points.
            Excel.ChartObject myChart = myCharts.Add(499, 400, 550, 193);
            Excel.Chart chartPage = myChart.Chart;



            // With dlinna 5 this builds R11C3:R12C9, which ConvertFormula turns into the A1 form
            // $C$11:$I$12.
            string address = "R11C3:R12C" + (dlinna + 4);
            address = Application.ConvertFormula(address, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1);

            chartPage.ChartType = Excel.XlChartType.xlXYScatter;

            chartPage.SetSourceData(sheet.get_Range(address), Type.Missing);


            chartPage.SeriesCollection(1).Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0, 0, 0));

            Excel.Axis valueAxis = (Excel.Axis)chartPage.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);
            // Hidden rows or columns in the source range are still plotted.
            chartPage.PlotVisibleOnly = false;
          
            valueAxis.TickLabels.Delete();
            chartPage.ChartTitle.Delete();
           
        }
    }
}
