/*
 * Copies a start sheet into a new sheet and turns it into a factor sheet. The new sheet gets index
 * numbers over the forecast columns, and optionally default factors. It also gets three summary
 * columns that compare, on the start sheet, the sum of the F columns ending at the forecast column
 * with the sum of the F columns before them.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;
using stApp = F4_PRO.Properties.Settings;
using stLoc = F4_PRO.Properties.Resources;
using LogicNP.CryptoLicensing;

using Microsoft.Office.Core;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace F4_PRO
{
    public partial class ThisAddIn
    {
        /// <summary>
        /// Works on the active workbook context and returns the new sheet's name. Screen updating
        /// is off for the whole run.
        /// </summary>
        private string DopFactorsList(string StWBName, string StartSheet, long dataIndex, long row, long LongRow, long LastColumn, long ForecastCol, bool listname, int Fper)
        {
            Application.ScreenUpdating = false;
            Excel.Workbook StWB = Application.Workbooks[StWBName];
            Excel.Worksheet sheet1 = StWB.Worksheets[StartSheet];
            sheet1.Select(Type.Missing);
            Excel.Range DopList = Application.Cells;
            DopList.Copy(Type.Missing); //копируем в буфер таблицу
            // The added sheet becomes the active sheet, which is why ActiveSheet is read next to
            // receive the paste.
            Application.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);

            Excel.Worksheet sheetA = Application.ActiveSheet;
            sheetA.Paste(Type.Missing, Type.Missing);
            string ListName;
            if (listname) { ListName = sheetA.Name + stLoc.StFactors; } else { ListName = sheetA.Name + stLoc.StFactorsUm; }
            DellSameSheet(ListName);
            sheetA.Name = ListName;
            long act = row;
            long i = dataIndex + 1;
            long rowF;
            // The index header goes one row above the data, or on the data row itself when the
            // data starts in row 1.
            if ((act - 1) <= 0) { rowF = act; } else { rowF = act - 1; }
            for (long x = LastColumn + 1; x <= ForecastCol; x++)
            {
                sheetA.Cells[rowF, x].FormulaR1C1 = i;
                sheet1.Cells[rowF, x].FormulaR1C1 = i;
                // For the other variant, the first forecast column is set to 1 and each later
                // column copies its left neighbour.
                if (!listname)
                    for (long y = row; y <= row + LongRow; y++)
                        if (x == (LastColumn + 1)) { sheetA.Cells[y, x].FormulaR1C1 = 1; }
                        else { sheetA.Cells[y, x].FormulaR1C1 = "=RC[-1]"; }
                i++;
            }
            long F = Fper; //Пересчитываем интервал - период Ф с учётом отрицательных значений
            // Offsets are relative to the formula's own column. With F=3 and ForecastCol=20, do1
            // in column 21 sums columns 15–17 and do2 in column 22 sums columns 18–20.
            string do1 = string.Format("=SUM('{2}'!RC[{0}]:RC[{1}])", -F * 2, -F - 1, sheet1.Name);
            string do2 = string.Format("=SUM('{2}'!RC[{0}]:RC[{1}])", -F - 1, -2, sheet1.Name);
            sheetA.Cells[rowF, ForecastCol + 1].FormulaR1C1 = "До";
            sheetA.Cells[rowF, ForecastCol + 2].FormulaR1C1 = "Прогноз";
            sheetA.Cells[rowF, ForecastCol + 3].FormulaR1C1 = "Прогноз/До";
            for (long x = row; x <= row + LongRow; x++)
            {
                sheetA.Cells[x, ForecastCol + 1].FormulaR1C1 = do1;
                sheetA.Cells[x, ForecastCol + 1].Style = "Comma";
                sheetA.Cells[x, ForecastCol + 2].FormulaR1C1 = do2;
                sheetA.Cells[x, ForecastCol + 2].Style = "Comma";
                // This produces forecast divided by before, so a zero "before" sum gives an Excel
                // division error.
                sheetA.Cells[x, ForecastCol + 3].FormulaR1C1 = "=RC[-1]/RC[-2]";
                sheetA.Cells[x, ForecastCol + 3].Style = "Percent";
                Application.StatusBar = stLoc.StatusForecastToList + act;
            }
            for (long SxF = 1; SxF <= 4; SxF++) Podsvetka(sheetA, row, ForecastCol + SxF, row + LongRow, ForecastCol + SxF);
            // Returns focus to the start sheet before screen updating is restored.
            sheet1.Select(Type.Missing);
            Application.ScreenUpdating = true;
            return ListName;
        }


    }
}
