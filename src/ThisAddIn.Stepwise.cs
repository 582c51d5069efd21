/*
 * Writes a step-by-step breakdown of each fitted model onto a freshly recreated worksheet whose
 * name comes from the resources. Any existing sheet of that name is deleted first. A new sheet is
 * then added and named. Every ModelsData entry that has clean data and a non-zero forecast gets
 * its own 18-row block: the two level values go in columns 1 and 2, the row labels in column 3,
 * and the series run across the rows from column 4. ModelName, Otklonenie and Dispersia supply the
 * block title and two derived rows. Finally one number format is applied over all blocks, and the
 * user's original sheet is reselected if it still exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LogicNP.CryptoLicensing;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;

namespace F4_PRO
{
    public partial class ThisAddIn
    {
        //****************Функции для расчетов по листам*************************//

        //Функция вывода расчетов моделей на отдельный лист ********************************************************************************************************************************
        #region PoshagoviyRashetNaList
        private void PoshagoviyRashetNaList(List<ModelsData> ModelData, long column, long LastColumn, int Fper, int InXP)
        {
            // Screen updating stays off for the whole write and is turned back on only at the end
            // of the method.
            Application.ScreenUpdating = false; //Выключаем обновление экрана

            Excel.Worksheet activ_sheet = Application.ActiveSheet;
            Excel.Workbook CommonWorkbook = Application.ActiveWorkbook;

            //Проверка существования листа "Расчеты прогноза" и его удаление
            foreach (Excel.Worksheet sheetInActWorkbook in CommonWorkbook.Worksheets)
                if (sheetInActWorkbook.Name == F4_PRO.Properties.Resources.ShRaschetList)
                {
                    // If the user was on the sheet about to be deleted, the reference is cleared
                    // so the final Select falls back to the new sheet instead of a deleted object.
                    if (activ_sheet.Name == sheetInActWorkbook.Name)
                        activ_sheet = null;
                    // Alerts are switched off so Delete does not ask the user for confirmation,
                    // then switched back on.
                    Application.DisplayAlerts = false;
                    sheetInActWorkbook.Delete();
                    Application.DisplayAlerts = true;
                }


            // Adding a sheet makes it the active one, which is why the next line can pick it up
            // through ActiveSheet.
            Application.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            Excel.Worksheet RaschetList = Application.ActiveSheet;
            RaschetList.Name = F4_PRO.Properties.Resources.ShRaschetList;

            // Layout of every block: columns 1 and 2 hold the two level values, column 3 the row
            // labels, and data starts in column 4; the first block starts at row 1.
            long strokaForRaschetList = 1;
            long stolbPokazateley = 1;
            long stolbModeley = stolbPokazateley + 2;
            long startData = stolbPokazateley + 3;
            // Right edge of the formatted area; for example, column 2, LastColumn 13 and Fper 6
            // give 13 - 2 + 4 + 6 = 21, so formatting spans columns 4 to 21.
            long FinishData = LastColumn - column + 4 + Fper;

            //Заполняем таблицу
            foreach (ModelsData data in ModelData)
            {
                //Если возникнет ошибка при подборе модели, то данные записаны не будут
                if (data.CleanData.Count == 0 || data.Forecast.Sum() == 0)
                {
                    // A model with no clean data or an all-zero forecast gets no block, so the
                    // next written block takes its place and blocks stay contiguous.
                    continue;
                }

                RaschetList.Cells[strokaForRaschetList, stolbModeley] = F4_PRO.Properties.Resources.StTochPod;
                RaschetList.Cells[strokaForRaschetList + 1, stolbModeley] = F4_PRO.Properties.Resources.NPeriod;
                RaschetList.Cells[strokaForRaschetList + 2, stolbModeley] = F4_PRO.Properties.Resources.Data;
                RaschetList.Cells[strokaForRaschetList + 3, stolbModeley] = F4_PRO.Properties.Resources.StTr;
                RaschetList.Cells[strokaForRaschetList + 4, stolbModeley] = F4_PRO.Properties.Resources.Trend;
                RaschetList.Cells[strokaForRaschetList + 5, stolbModeley] = F4_PRO.Properties.Resources.StOtkl;
                RaschetList.Cells[strokaForRaschetList + 6, stolbModeley] = F4_PRO.Properties.Resources.StSes;
                RaschetList.Cells[strokaForRaschetList + 7, stolbModeley] = F4_PRO.Properties.Resources.NomeraForecastPer;
                RaschetList.Cells[strokaForRaschetList + 8, stolbModeley] = F4_PRO.Properties.Resources.StForTr;
                RaschetList.Cells[strokaForRaschetList + 9, stolbModeley] = F4_PRO.Properties.Resources.StForSes;
                RaschetList.Cells[strokaForRaschetList + 10, stolbModeley] = F4_PRO.Properties.Resources.StDis;
                RaschetList.Cells[strokaForRaschetList + 11, stolbModeley] = F4_PRO.Properties.Resources.Sigma;
                RaschetList.Cells[strokaForRaschetList + 12, stolbModeley] = F4_PRO.Properties.Resources.StTop;
                RaschetList.Cells[strokaForRaschetList + 13, stolbModeley] = F4_PRO.Properties.Resources.StBot;
                RaschetList.Cells[strokaForRaschetList + 14, stolbModeley] = F4_PRO.Properties.Resources.StTochPod;
                RaschetList.Cells[strokaForRaschetList + 15, stolbModeley] = F4_PRO.Properties.Resources.Er;
                RaschetList.Cells[strokaForRaschetList + 16, stolbModeley] = F4_PRO.Properties.Resources.StMAPE;
                RaschetList.Cells[strokaForRaschetList + 17, stolbModeley] = F4_PRO.Properties.Resources.StToch;

                // The top row of the block carries the model name, built from its name and four
                // parameters, in the first data column.
                RaschetList.Cells[strokaForRaschetList, startData] = ModelName(data.ModelName, data.Param1, data.Param2, data.Param3, data.Param4);

                Excel._Worksheet worksheet = RaschetList;
                // Each series row is written in one call by sizing a one-row range to the list
                // length and assigning an array; with 24 clean points, columns 4 to 27 receive the
                // period numbers 1 to 24 as doubles.
                Excel.Range range = worksheet.Range[worksheet.Cells[strokaForRaschetList + 1, startData], worksheet.Cells[strokaForRaschetList + 1, startData + data.CleanData.Count - 1]];
                range.Value = Enumerable.Range(1, data.CleanData.Count).Select(x => (double)x).ToArray();

                range = worksheet.Range[worksheet.Cells[strokaForRaschetList + 2, startData], worksheet.Cells[strokaForRaschetList + 2, startData + data.CleanData.Count - 1]];
                range.Value = data.CleanData.ToArray();

                // The coefficient row is written only when coefficients exist, since a count of
                // zero would make the range end one column before it starts.
                if (data.Koeff.Count > 0)
                {
                    range = worksheet.Range[worksheet.Cells[strokaForRaschetList + 3, startData], worksheet.Cells[strokaForRaschetList + 3, startData + data.Koeff.Count - 1]];
                    range.Value = data.Koeff.ToArray();
                }

                range = worksheet.Range[worksheet.Cells[strokaForRaschetList + 4, startData], worksheet.Cells[strokaForRaschetList + 4, startData + data.CleanData.Count - 1]];
                // Trend covers history and forecast; only its first n values, aligned with the
                // clean data, go here, and the deviation row below uses the same slice.
                range.Value = data.Trend.GetRange(0, data.CleanData.Count).ToArray();

                range = worksheet.Range[worksheet.Cells[strokaForRaschetList + 5, startData], worksheet.Cells[strokaForRaschetList + 5, startData + data.CleanData.Count - 1]];
                range.Value = Otklonenie(data.CleanData, data.Trend.GetRange(0, data.CleanData.Count)).ToArray();

                // The seasonal row is sized by the Ses count, not by the clean data count, so it
                // may be shorter or longer than the history rows.
                range = worksheet.Range[worksheet.Cells[strokaForRaschetList + 6, startData], worksheet.Cells[strokaForRaschetList + 6, startData + data.Ses.Count - 1]]; 
                range.Value = data.Ses.ToArray(); 

                // Forecast rows are Fper columns wide, and their period numbers continue after the
                // history; with n = 24 they read 25, 26 and so on.
                range = worksheet.Range[worksheet.Cells[strokaForRaschetList + 7, startData], worksheet.Cells[strokaForRaschetList + 7, startData + Fper - 1]];
                range.Value = Enumerable.Range(data.CleanData.Count + 1, data.Forecast.Count).Select(x => (double)x).ToArray();

                range = worksheet.Range[worksheet.Cells[strokaForRaschetList + 8, startData], worksheet.Cells[strokaForRaschetList + 8, startData + Fper - 1]];
                // Trend must hold at least n + Fper values, otherwise GetRange throws and the
                // sheet is left half written.
                range.Value = data.Trend.GetRange(data.CleanData.Count, Fper).ToArray();

                range = worksheet.Range[worksheet.Cells[strokaForRaschetList + 9, startData], worksheet.Cells[strokaForRaschetList + 9, startData + Fper - 1]];
                range.Value = data.Forecast.ToArray();

                range = worksheet.Range[worksheet.Cells[strokaForRaschetList + 10, startData], worksheet.Cells[strokaForRaschetList + 10, startData + data.CleanData.Count - 1]];
                // The dispersion row is derived from the clean data and the fitted model values
                // and is sized to the history length.
                range.Value = Dispersia(data.CleanData, data.Model).ToArray();

                range = worksheet.Range[worksheet.Cells[strokaForRaschetList + 11, startData], worksheet.Cells[strokaForRaschetList + 11, startData + Fper - 1]];
                range.Value = data.Sigma.ToArray();

                range = worksheet.Range[worksheet.Cells[strokaForRaschetList + 12, startData], worksheet.Cells[strokaForRaschetList + 12, startData + Fper - 1]];
                range.Value = data.TopBorder.ToArray();
                
                range = worksheet.Range[worksheet.Cells[strokaForRaschetList + 13, startData], worksheet.Cells[strokaForRaschetList + 13, startData + Fper - 1]];
                range.Value = data.BottomBorder.ToArray();

                range = worksheet.Range[worksheet.Cells[strokaForRaschetList + 14, startData], worksheet.Cells[strokaForRaschetList + 14, startData + data.CleanData.Count - 1]];
                range.Value = data.Model.ToArray();

                range = worksheet.Range[worksheet.Cells[strokaForRaschetList + 15, startData], worksheet.Cells[strokaForRaschetList + 15, startData + data.CleanData.Count - 1]];
                range.Value = data.fErrorETS.ToArray();

                // MAPE and its complement are single cells; row 17 shows 1 - MAPE, so a MAPE of
                // 0.08 shows 0.92.
                RaschetList.Cells[strokaForRaschetList + 16, startData] = data.MAPE;

                RaschetList.Cells[strokaForRaschetList + 17, startData] = 1 - data.MAPE;

                // The two level values are repeated on all 18 rows of the block, and the status
                // bar shows the row being filled.
                for (long y = strokaForRaschetList; y < strokaForRaschetList + 18; y++)
                {
                    RaschetList.Cells[y, stolbPokazateley] = data.uroven1;
                    RaschetList.Cells[y, stolbPokazateley+1] = data.uroven2;
                    this.Application.StatusBar = F4_PRO.Properties.Resources.StatusForecastToList + y;
                }


                this.Application.StatusBar = F4_PRO.Properties.Resources.StatusForecastToList + strokaForRaschetList;
                // Moves to the next block; blocks follow each other directly with no blank rows
                // between them.
                strokaForRaschetList += 18;
            }

            //Форматируем таблицу
            Excel.Range table = RaschetList.Range[RaschetList.Cells[1, startData], RaschetList.Cells[strokaForRaschetList, FinishData]];
            // The range runs from row 1 to the row after the last block and skips the level and
            // label columns; values show one decimal, with negatives in red.
            table.Style = "Comma";
            table.NumberFormat = "#,##0.0_ ;[Red]-#,##0.0 ";

            (activ_sheet ?? RaschetList).Select();

            // Runs after the original sheet, or the new one if the original was deleted, has been
            // reselected.
            Application.ScreenUpdating = true;
        }
        #endregion
    }
}
