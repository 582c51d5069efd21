/*
 * Builds a dashboard worksheet that shows one model's results at a time, chosen with a scroll bar.
 * RashetNaListDashBoard runs first, then any sheet with the dashboard name is handled and a new
 * sheet is added and given that name. Blocks of OFFSET formulas read the calculation sheet,
 * shifted down by the scroll value kept in A1. Chart routines follow, and screen updating stays
 * off until the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Tools.Excel;
using System.Data.OleDb;
using System.Security.Permissions;
using Excel = Microsoft.Office.Interop.Excel;


namespace F4_PRO
{
    public sealed partial class ThisAddIn
    {
        private void DataTodashboard(List<ModelsData> ModelData, string StWBName, string StartSheet, long row, long column, long LastColumn, int Fper, int InXP)
        {
            Application.ScreenUpdating = false;
            RashetNaListDashBoard(ModelData, column, LastColumn, Fper, InXP);
            DellSameSheet(Properties.Resources.ShDashBoard);
            Application.Worksheets.Add();
            // Worksheets.Add activates the sheet it creates, so ActiveSheet is the new sheet.
            Excel.Worksheet sht = Application.ActiveSheet;

            // The removal call above comes first because Excel rejects a duplicate sheet name.
            sht.Name = Properties.Resources.ShDashBoard;

            Excel.ControlFormat scroll = sht.Shapes.AddFormControl(Excel.XlFormControl.xlScrollBar, 0, 0, 48, 360).ControlFormat;
            scroll.Min = 0;
            // Each model takes 14 rows, so the maximum is the offset of the last model; 5 models
            // give 56. The value is capped at 30000, the highest value an Excel scroll bar
            // accepts.
            if (ModelData.Count * 14 - 14 >= 30000)
            {
                scroll.Max = 30000;
            }
            else
            {
                scroll.Max = ModelData.Count * 14 - 14;
            }
            
            // A zero InXP means the value is taken from the first model.
            if (InXP == 0)
            {
                InXP = ModelData[0].InXP;
            }
            // A step of 14 moves the view by exactly one model block.
            scroll.SmallChange = 14;
            scroll.LargeChange = 14;
            scroll.LinkedCell = "$A$1";
            //Model Name Dynamic
            Excel.Range rn1 = sht.Range[sht.Cells[1, 2], sht.Cells[1, 7]];
            // Each cell reads the cell one column to its left on the calculation sheet, moved down
            // by the scroll value in A1. With A1 = 28, cell C3 reads B31. A zero result becomes
            // NA() so that charts skip it.
            rn1.FormulaR1C1 = "=IF(OFFSET(" + Properties.Resources.ShRaschet + "!RC[-1],R1C1,0,1,1)=0,NA(),OFFSET(" + Properties.Resources.ShRaschet + "!RC[-1],R1C1,0,1,1))";
            Excel.Range rn2 = sht.Cells[1, 5];
            rn2.Style = "Percent";
            //Forecastd DinaMic
            Excel.Range rn5 = sht.Range[sht.Cells[2, 2], sht.Cells[5, (LastColumn - column + 4 + Fper + 1)]];
            // With column 2, LastColumn 13 and Fper 3, the width is 13 - 2 + 4 + 3 + 1 = 19
            // columns.
            rn5.FormulaR1C1 = "=IF(OFFSET(" + Properties.Resources.ShRaschet + "!RC[-1],R1C1,0,1,1)=0,NA(),OFFSET(" + Properties.Resources.ShRaschet + "!RC[-1],R1C1,0,1,1))";
            //Model Output
            Excel.Range rn6 = sht.Range[sht.Cells[6, 2], sht.Cells[6, (InXP + 3 + 1)]];
            rn6.FormulaR1C1 = "=IF(OFFSET(" + Properties.Resources.ShRaschet + "!RC[-1],R1C1,0,1,1)=0,NA(),OFFSET(" + Properties.Resources.ShRaschet + "!RC[-1],R1C1,0,1,1))";
            //dist of outpit
            Excel.Range rn7 = sht.Range[sht.Cells[7, 2], sht.Cells[7, (Fper + 3 + 1)]];
            rn7.FormulaR1C1 = "=IF(OFFSET(" + Properties.Resources.ShRaschet + "!RC[-1],R1C1,0,1,1)=0,NA(),OFFSET(" + Properties.Resources.ShRaschet + "!RC[-1],R1C1,0,1,1))";
            //Residual
            Excel.Range rn8 = sht.Range[sht.Cells[8, 2], sht.Cells[10, (Fper + 3 + 1)]];
            rn8.FormulaR1C1 = "=IF(OFFSET(" + Properties.Resources.ShRaschet + "!RC[-1],R1C1,0,1,1)=0,NA(),OFFSET(" + Properties.Resources.ShRaschet + "!RC[-1],R1C1,0,1,1))";
            //Summary Statistic
            Excel.Range rn9 = sht.Range[sht.Cells[11, 2], sht.Cells[12, (LastColumn - column + 4 + 1)]];
            rn9.FormulaR1C1 = "=IF(OFFSET(" + Properties.Resources.ShRaschet + "!RC[-1],R1C1,0,1,1)=0,NA(),OFFSET(" + Properties.Resources.ShRaschet + "!RC[-1],R1C1,0,1,1))";
            //Model Parameters

            Excel.Range rn10 = sht.Range[sht.Cells[13, 2], sht.Cells[14, 24]];
            rn10.FormulaR1C1 = "=IF(OFFSET(" + Properties.Resources.ShRaschet + "!RC[-1],R1C1,0,1,1)=0,NA(),OFFSET(" + Properties.Resources.ShRaschet + "!RC[-1],R1C1,0,1,1))";

            //Grafik for forecasting 
            GrafikTrendModelForecast(LastColumn - column + Fper + 4 + 1, 5, 14, 193, Properties.Resources.ShDashBoard);
            GrafikDinamikaForecast(LastColumn - column + 1, InXP);
            MultSesons(InXP);
            Rasseinia(LastColumn - column + 1);
            Histogram(20);
            // Updating is turned back on only after all the charts are drawn.
            Application.ScreenUpdating = true;
        }
    }
}
