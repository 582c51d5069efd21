/*
 * Writes each model's observed data, fitted-plus-forecast values and errors to a newly recreated
 * error worksheet, one four-row block per model. Any existing sheet with that name is deleted
 * first. The new sheet is then added and named, and blocks are filled from row 1 downward. At the
 * end the sheet that was active before is selected again, unless it was the one deleted, in which
 * case the new sheet stays selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;

namespace F4_PRO
{
    public sealed partial class ThisAddIn
    {
        // Метод рашет на листе
        private void RashetNaListDataModelError(List<ModelsData> ModelData, long column, long LastColumn, int Fper, int InXP)
        {
            Application.ScreenUpdating = false;

            Excel.Workbook Wb = Application.ActiveWorkbook;
            Excel.Worksheet Ws = Application.ActiveSheet;

            foreach (Excel.Worksheet sheet in Wb.Worksheets)
            {
                if (sheet.Name == Properties.Resources.ShRaschetError)
                {
                    if (Ws.Name == sheet.Name)
                    {
                        // Clearing the reference records that the active sheet is being deleted,
                        // so the final selection falls back to the new sheet.
                        Ws = null;
                    }
                    // Alerts are suppressed so Delete does not ask for confirmation, and they are
                    // turned back on right after.
                    Application.DisplayAlerts = false;
                    sheet.Delete();
                    Application.DisplayAlerts = true;
                }
            }

            // Add makes the new sheet active, which is why ActiveSheet on the next line returns
            // it.
            Application.Worksheets.Add();
            Excel.Worksheet sheet2 = Application.ActiveSheet;
            sheet2.Name = Properties.Resources.ShRaschetError;

            List<double> errorsValue = new List<double>();
            long numberModel = 1;
            // Column 1 holds the first-level text, column 2 the second-level text, column 3 the
            // row labels, and values start at column 4.
            long StartColumn = 1;
            long RabColumn = StartColumn + 2;
            long RabColumntow = StartColumn + 3;
            long dataLength = ModelData.Count();

            string TextLevelFactors = "";
            string TextLevelDispersity = "";
            foreach (ModelsData data in ModelData)
            {
                // Models with no cleaned data, or whose forecast sums to zero, get no block and do
                // not move the row counter.
                if (data.CleanData.Count == 0 || data.Forecast.Sum() == 0)
                {
                    continue;
                }

                sheet2.Cells[numberModel, RabColumn] = Properties.Resources.NPeriod;
                sheet2.Cells[numberModel + 1, RabColumn] = Properties.Resources.Data;
                sheet2.Cells[numberModel + 2, RabColumn] = Properties.Resources.StTochPod;
                sheet2.Cells[numberModel + 3, RabColumn] = Properties.Resources.Er;

                Excel.Range level1Range = sheet2.Range[sheet2.Cells[numberModel, StartColumn], sheet2.Cells[numberModel + 3, StartColumn]];
                // If this model's text is empty, the previous model's text is written again,
                // because the variable keeps its last non-empty value.
                if (data.uroven1.Length > 0)
                {
                    TextLevelFactors = data.uroven1;
                }
                level1Range.Value = TextLevelFactors;

                Excel.Range level2Range = sheet2.Range[sheet2.Cells[numberModel, StartColumn + 1], sheet2.Cells[numberModel + 3, StartColumn + 1]];
                if (data.uroven2.Length > 0)
                {
                    TextLevelDispersity = data.uroven2;
                }
                level2Range.Value = TextLevelDispersity;

                // With 12 data points these rows span columns 4 to 15, and the
                // fitted-plus-forecast row is longer by the forecast length.
                sheet2.Range[sheet2.Cells[numberModel, RabColumntow], sheet2.Cells[numberModel, RabColumntow + data.CleanData.Count - 1]].Value = Enumerable.Range(1, data.CleanData.Count).Select(i => (double)i).ToArray();
                sheet2.Range[sheet2.Cells[numberModel + 1, RabColumntow], sheet2.Cells[numberModel + 1, RabColumntow + data.CleanData.Count - 1]].Value = data.CleanData.ToArray();
                sheet2.Range[sheet2.Cells[numberModel + 2, RabColumntow], sheet2.Cells[numberModel + 2, RabColumntow + (data.Model.Concat(data.Forecast)).Count() - 1]].Value = (data.Model.Concat(data.Forecast)).ToArray();
                // This needs fErrorETS to have at least as many entries as CleanData.
                sheet2.Range[sheet2.Cells[numberModel + 3, RabColumntow], sheet2.Cells[numberModel + 3, RabColumntow + data.CleanData.Count - 1]].Value = Enumerable.Range(0, data.CleanData.Count).Select(i => data.fErrorETS[i]).ToArray();
                Application.StatusBar = Properties.Resources.StatusForecastToList + numberModel;
                // Each block takes four rows, so blocks start at rows 1, 5, 9 and so on.
                numberModel = numberModel + 4;
            }
            (Ws ?? sheet2).Select();
            Application.ScreenUpdating = true;
        }
    }
}
