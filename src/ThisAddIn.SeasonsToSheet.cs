/*
 * Prepares a forecast calculation sheet and writes seasonal forecasts back into a workbook.
 * Otnoshenie compares a forecast's total with the total of the same number of trailing actual
 * values. PoshagoviyRashetNaListTable replaces the calculation sheet with a fresh one and builds
 * an in-memory table of seventeen labelled rows per model entry. It then selects the sheet the
 * user was on again. SesonDataToExcelList writes one forecast row per entry to the right of the
 * data columns, formats that block and turns screen updating back on.
 */
using System.Runtime.CompilerServices;
using Microsoft.Office.Tools.Excel;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using LogicNP.CryptoLicensing;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using F4_PRO;
using F4_PRO.Properties;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;

namespace F4_PRO
{
    public sealed partial class ThisAddIn
    {
        /// <summary>
        /// Pairs each forecast value with an actual value taken backwards from the end of Data. At
        /// Data[0] it stops and reuses that value if Forecast is longer. It then returns the ratio
        /// of the two sums. Example: Data {1,2,3,4} and Forecast {5,5} give trailing values {4,3},
        /// so the result is 10/7 ≈ 1.43.
        /// </summary>
        private static double Otnoshenie(List<double> Data, List<double> Forecast)
        {
            var lastValues = new List<double>();
            var index = Data.Count - 1;
            foreach (var value in Forecast)
            {
                if (index < 0)
                {
                    index = 0;
                }
                lastValues.Add(Data[index]);
                index--;
            }

            // A zero trailing sum, including the one from an empty Forecast, returns 0 instead of
            // an infinite or NaN ratio.
            return lastValues.Sum() != 0 ? Forecast.Sum()/lastValues.Sum() : 0;
        }

        private void PoshagoviyRashetNaListTable(List<ModelsData> ModelData, long column, long LastColumn, int Fper, int InXP)
        {
            Application.ScreenUpdating = false;
            var table = new DataTable("Raschet");
            Excel.Worksheet sheet = Application.ActiveSheet;
            Excel.Workbook workbook = Application.ActiveWorkbook;
            // Removes any earlier calculation sheet so the new sheet can take its name without a
            // clash.
            foreach (Excel.Worksheet delsheet in workbook.Worksheets)
            {
                if (delsheet.Name == Resources.ShRaschetList)
                {
                    // If the user was on the sheet being deleted, the reference is cleared so the
                    // final select falls back to the new sheet.
                    if (sheet.Name == delsheet.Name)
                    {
                        sheet = null;
                    }
                    // Alerts are suppressed only around the delete, so Excel does not ask for
                    // confirmation.
                    Application.DisplayAlerts = false;
                    delsheet.Delete();
                    Application.DisplayAlerts = true;
                }
            }
            // The added sheet becomes the active sheet, which is why ActiveSheet is read on the
            // next line.
            Application.Worksheets.Add(Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            Excel.Worksheet newsheet = Application.ActiveSheet;
            newsheet.Name = Resources.ShRaschetList;

            //Добавляем колонки
            table.Columns.Add("Group", typeof(string));
            table.Columns.Add("Subgroup", typeof(string));
            table.Columns.Add("The calculation results", typeof(string));

            long rowNumber = 1;

            // Each entry adds exactly 17 rows, so rowNumber advances by 17. The status bar shows
            // the starting row of each block: 1, 18, 35 and so on.
            foreach (var f in ModelData)
            {
                table.Rows.Add(f.uroven1, f.uroven2, Resources.StTochPod);
                table.Rows.Add(f.uroven1, f.uroven2, Resources.NPeriod);
                table.Rows.Add(f.uroven1, f.uroven2, Resources.Data);
                table.Rows.Add(f.uroven1, f.uroven2, Resources.StTr);
                table.Rows.Add(f.uroven1, f.uroven2, Resources.Trend);
                table.Rows.Add(f.uroven1, f.uroven2, Resources.StOtkl);
                table.Rows.Add(f.uroven1, f.uroven2, Resources.StSes);
                table.Rows.Add(f.uroven1, f.uroven2, Resources.NomeraForecastPer);
                table.Rows.Add(f.uroven1, f.uroven2, Resources.StForTr);
                table.Rows.Add(f.uroven1, f.uroven2, Resources.StForSes);
                table.Rows.Add(f.uroven1, f.uroven2, Resources.StDis);
                table.Rows.Add(f.uroven1, f.uroven2, Resources.Sigma);
                table.Rows.Add(f.uroven1, f.uroven2, Resources.StTop);
                table.Rows.Add(f.uroven1, f.uroven2, Resources.StBot);
                table.Rows.Add(f.uroven1, f.uroven2, Resources.StTochPod);
                table.Rows.Add(f.uroven1, f.uroven2, Resources.StMAPE);
                table.Rows.Add(f.uroven1, f.uroven2, Resources.StToch);
                Application.StatusBar = Resources.StatusForecastToList + rowNumber;
                rowNumber = rowNumber + 17;
            }
            ((Excel._Worksheet) (sheet ?? newsheet)).Select(Missing.Value);
            Application.ScreenUpdating = true;
        }


        private void SesonDataToExcelList(List<SesData> SesLists, string StWBName, string StartSheet, long row, 
            long column, long LastColumn, int Fper)
        {
            // Forecast columns start right after the data. Example: LastColumn 12 and Fper 3 give
            // columns 13 to 15.
            long lastForecastColumn = LastColumn + Fper;
            long rowIndex = row;

            var sheet = Application.Workbooks[StWBName].Worksheets[StartSheet];

            foreach (var sesForecast in SesLists)
            {
                // Each entry fills one row. A one-dimensional array assigned to a single-row range
                // spreads across its columns.
                Excel.Range range = sheet.Range[sheet.Cells[rowIndex, (LastColumn + 1)], sheet.Cells[rowIndex, lastForecastColumn]];
                range.Value = sesForecast.SesForecast.ToArray();
                rowIndex++;
            }

            if (Debugger.IsAttached) Debug.Print(string.Concat("Значение формата ячейки :", sheet.Cells[(int) row, LastColumn + 1].Style));
            // The block runs from the first written row to rowIndex - 1, the last row written by
            // the loop.
            var forecastRange = sheet.Range[sheet.Cells[row, LastColumn + 1],
                sheet.Cells[rowIndex - 1, lastForecastColumn]];

            //Конечный вариант формата Разделитель тысяч с одним знаком после запятой
            forecastRange.Style = "Comma";

            // The number format is set after the style because applying a style also applies that
            // style's own number format, which would replace this one.
            forecastRange.NumberFormat = "#,##0.0_ ;[Red]-#,##0.0 ";
            Application.StatusBar = Resources.StatusForecastToList + row;
            Application.ScreenUpdating = true;
        }
    }
}
