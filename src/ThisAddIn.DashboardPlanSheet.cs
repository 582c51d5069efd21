/*
 * Builds a plan calculation sheet in the active Excel workbook from a list of model results, and
 * collects model codes from the user settings. RashetNaListDashBoardPlan removes any sheet already
 * named by the ShRaschetPlan resource and adds a fresh one. It then writes a six-row block per
 * item: labels, MAPE, the data series joined with the forecast, trend, upper and lower bands, and
 * a row of formulas that link back to StartSheet. ModelException stands alone and returns the set
 * of codes whose settings flags are switched on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using LogicNP.CryptoLicensing;

namespace F4_PRO
{
    public sealed partial class ThisAddIn
    {

        /// <summary>
        /// Item i is linked to row row + i of StartSheet. Its block starts at sheet row 1 + 6i.
        /// Screen updating stays off until the end, and nothing restores it if an Excel call
        /// throws.
        /// </summary>
        private void RashetNaListDashBoardPlan(List<ModelsData> ModelData, long column, long LastColumn, long row, int Fper, string StartSheet)
        {

            Application.ScreenUpdating = false;
            Workbook wb = Application.ActiveWorkbook;
            foreach (Excel.Worksheet sheet in wb.Worksheets)
            {
                if (sheet.Name == Properties.Resources.ShRaschetPlan)
                {
                    // Alerts are suppressed so the delete runs without Excel's confirmation
                    // prompt.
                    Application.DisplayAlerts = false;
                    sheet.Delete();
                    Application.DisplayAlerts = true;
                }
            }

            // The added sheet becomes the active sheet, and that is how it is picked up on the
            // next line.
            Application.Worksheets.Add();
            Excel.Worksheet ActiveSheet = Application.ActiveSheet;
            ActiveSheet.Name = Properties.Resources.ShRaschetPlan;

            List<string> TitleForList = new List<string>();
            long AktCell = 1;

            long TemplateColumn = 1;
            long Nazvanie = TemplateColumn + 2;
            long dataColumn = TemplateColumn + 3;
            // Columns from dataColumn (4) to columnempty hold LastColumn - column + 1 + Fper
            // values. For example, column 5, LastColumn 16 and Fper 3 give 16 - 5 + 4 + 3 = 18, so
            // columns 4 to 18 hold 15 cells. That matches the 15 formula iterations from column 5
            // to 19.
            long columnempty = LastColumn - column + 4 + Fper;

            long NameRow = row;
            string St1 = "";
            string St2 = "";
            foreach (var Item in ModelData)
            {
                ActiveSheet.Cells[AktCell, Nazvanie + 2] = Properties.Resources.StTochPod;
                ActiveSheet.Cells[AktCell, Nazvanie] = Properties.Resources.StMAPE;
                ActiveSheet.Cells[AktCell + 1, Nazvanie] = Properties.Resources.DataForecast;
                ActiveSheet.Cells[AktCell + 2, Nazvanie] = Properties.Resources.Trend;
                ActiveSheet.Cells[AktCell + 3, Nazvanie] = Properties.Resources.StTochPod + " + " + Properties.Resources.StTop;
                ActiveSheet.Cells[AktCell + 4, Nazvanie] = Properties.Resources.StTochPod + " + " + Properties.Resources.StBot;
                ActiveSheet.Cells[AktCell + 5, Nazvanie] = Properties.Resources.StPlan;
                // Items with no clean data or an all-zero forecast still get labels and plan
                // formulas, but their level, model and series cells stay empty.
                if (Item.CleanData.Count != 0 && Item.Forecast.Sum() != 0)
                {



                    Excel.Range level1Range = ActiveSheet.Range[ActiveSheet.Cells[AktCell, TemplateColumn], ActiveSheet.Cells[AktCell + 5, TemplateColumn]];
                    // St1 and St2 persist across items. An empty level therefore repeats the last
                    // non-empty one, starting from "".
                    if (Item.uroven1.Length > 0)
                    {
                        St1 = Item.uroven1;
                    }
                    // Assigning one value to the range fills all six rows of the block's level
                    // column.
                    level1Range.Value = St1;


                    Excel.Range level2Range = ActiveSheet.Range[ActiveSheet.Cells[AktCell, TemplateColumn + 1], ActiveSheet.Cells[AktCell + 5, TemplateColumn + 1]];
                    if (Item.uroven2.Length > 0)
                    {
                        St2 = Item.uroven2;
                    }
                    level2Range.Value = St2;

                    ActiveSheet.Cells[AktCell, dataColumn + 2] = ModelName(Item.ModelName, Item.Param1, Item.Param2, Item.Param3, Item.Param4);
                    ActiveSheet.Cells[AktCell, dataColumn] = Item.MAPE;
                    Excel.Range dataRange = ActiveSheet.Range[ActiveSheet.Cells[AktCell + 1, dataColumn], ActiveSheet.Cells[AktCell + 1, columnempty]];
                    // The one-dimensional array fills the row left to right, so history cells come
                    // first and forecast cells follow.
                    dataRange.Value = Item.Data.Concat(Item.Forecast).ToArray();
                    Excel.Range trendRange = ActiveSheet.Range[ActiveSheet.Cells[AktCell + 2, dataColumn], ActiveSheet.Cells[AktCell + 2, columnempty]];
                    trendRange.Value = Item.Trend.ToArray();
                    Excel.Range topRange = ActiveSheet.Range[ActiveSheet.Cells[AktCell + 3, dataColumn], ActiveSheet.Cells[AktCell + 3, columnempty]];
                    topRange.Value = Item.Data.Concat(Item.TopBorder).ToArray();
                    Excel.Range bottomRange = ActiveSheet.Range[ActiveSheet.Cells[AktCell + 4, dataColumn], ActiveSheet.Cells[AktCell + 4, columnempty]];
                    bottomRange.Value = Item.Data.Concat(Item.BottomBorder).ToArray();
                }
                TitleForList.Clear();
                long offset = 0;

                // The loop runs LastColumn - column + 1 + Fper times. offset maps source column
                // RashetCell to sheet column dataColumn + offset.
                for (long RashetCell = column; RashetCell <= LastColumn + Fper; RashetCell++)
                {
                    // The R1C1 reference is absolute and takes NameRow and RashetCell as they
                    // stand. Single quotes let sheet names with spaces resolve.
                    string Formula = string.Format("='{0}'!R{1}C{2}", StartSheet, NameRow, RashetCell);
                    ActiveSheet.Cells[AktCell + 5, dataColumn + offset].FormulaR1C1 = Formula;
                    offset = offset + 1;

                }
                Application.StatusBar = Properties.Resources.StatusForecastToList + NameRow;


                // Each item moves six sheet rows down and one source row down.
                AktCell = AktCell + 6;
                NameRow = NameRow + 1;
            }
            // After the loop, AktCell points just past the last block. The formatted area
            // therefore spans every block plus one trailing row.
            Excel.Range ChangeColumn = ActiveSheet.Range[ActiveSheet.Cells[1, dataColumn], ActiveSheet.Cells[AktCell, columnempty]];
            ChangeColumn.Style = "Comma";
            // Shows one decimal with thousands separators, and negative values in red.
            ChangeColumn.NumberFormat = "#,##0.0_ ;[Red]-#,##0.0 ";

            Application.ScreenUpdating = true;




        }
        /// <summary>
        /// Each enabled settings flag adds its code once. The set comes back empty when no flags
        /// are on.
        /// </summary>
        static private HashSet<string> ModelException()
        {
            HashSet<string> ModelException = new HashSet<string>();
            if (Properties.Settings.Default.cbMAS)
            {
                ModelException.Add("MAS");
            }
            if (Properties.Settings.Default.cbMA2S)
            {
                ModelException.Add("MA2S");
            }
            if (Properties.Settings.Default.cbMedS)
            {
                ModelException.Add("MedS");
            }
            if (Properties.Settings.Default.cbTRS)
            {
                ModelException.Add("TRS");
            }
            if (Properties.Settings.Default.cbHV)
            {
                ModelException.Add("HV");
            }
            if (Properties.Settings.Default.cbB)
            {
                ModelException.Add("B");
            }
            if (Properties.Settings.Default.cbLA)
            {
                ModelException.Add("LA");
            }
            if (Properties.Settings.Default.cbMP)
            {
                ModelException.Add("MP");
            }
            if (Properties.Settings.Default.cbMA)
            {
                ModelException.Add("MA");
            }
            if (Properties.Settings.Default.cbMA2)
            {
                ModelException.Add("MA2");
            }
            if (Properties.Settings.Default.cbMed)
            {
                ModelException.Add("Med");
            }
            if (Properties.Settings.Default.cbTR)
            {
                ModelException.Add("TR");
            }
            if (Properties.Settings.Default.cbH)
            {
                ModelException.Add("H");
            }
            if (Properties.Settings.Default.cbE)
            {
                ModelException.Add("E");
            }
            return ModelException;
        }

    }
}
