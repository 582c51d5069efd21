/*
 * Builds a scrollable sales dashboard from a list of forecast results. RashetNaListDashBoardSales
 * first recreates a calculation sheet and writes one eight-row block per list entry.
 * DataTodashboardSales then recreates the dashboard sheet, whose single set of formula rows reads
 * one block at a time through OFFSET. A scroll bar moves that offset, stored in A1, in steps of
 * eight rows. The three Diff helpers derive the percentage-change rows of each block from history
 * followed by forecast. The calculation sheet must exist before the dashboard formulas are
 * written, so it is built first.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Tools.Excel;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Excel = Microsoft.Office.Interop.Excel;

using LogicNP.CryptoLicensing;
using F4_PRO.Properties;

namespace F4_PRO
{
    public partial class ThisAddIn
    {
        private void DataTodashboardSales(List<ModelsData> ModelData, string StWBName, string StartSheet, long row, long column, long LastColumn, int Fper, int InXP) //построение новой вкладки дашборда на основе DataSales
        {
            Application.ScreenUpdating = false;

            DellSameSheet(F4_PRO.Properties.Resources.ShDashBoardSales);
            RashetNaListDashBoardSales(ModelData, column, LastColumn, Fper, InXP);
            Application.Worksheets.Add(Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            Excel.Worksheet rs = Application.ActiveSheet;
            rs.Name = F4_PRO.Properties.Resources.ShDashBoardSales;
            Excel.ControlFormat cf = rs.Shapes.
                AddFormControl(Excel.XlFormControl.xlScrollBar, 0, 0, 48, 360).ControlFormat;
            cf.Value = 0;
            cf.Min = 0;
            // Each entry owns eight rows on the calculation sheet, so the offset runs from 0 to
            // (Count-1)*8; with three entries the scroll bar gives 0, 8 and 16.
            cf.Max = (ModelData.Count * 8 - 8);
            cf.SmallChange = 8;
            cf.LargeChange = 8;
            cf.LinkedCell = "$A$1";

            Excel.Range rng1 = rs.Range[rs.Cells[1, 2], rs.Cells[1, 6]];
            // R1C1 is the scroll bar's linked cell A1, so each cell reads the same address on the
            // calculation sheet shifted down by the current offset. A zero becomes #N/A, which
            // Excel charts leave unplotted instead of drawing a zero.
            rng1.FormulaR1C1 = "=IF(OFFSET(" + F4_PRO.Properties.Resources.ShRaschet + "!RC,R1C1,0,1,1)=0,NA(),OFFSET(" + F4_PRO.Properties.Resources.ShRaschet + "!RC,R1C1,0,1,1))";
            Excel.Range rng4 = rs.Cells[1, 4];
            // D1 mirrors block column 4 of the first row, where the MAPE value is written.
            rng4.Style = "Percent";

            // Rows 2 to 8 cover the same columns that RashetNaListDashBoardSales fills, from
            // column 4 to LastColumn - column + 4 + Fper.
            Excel.Range rng2 = rs.Range[rs.Cells[2, 2], rs.Cells[8, LastColumn - column + 4 + Fper]];
            rng2.FormulaR1C1 = "=IF(OFFSET(" + F4_PRO.Properties.Resources.ShRaschet + "!RC,R1C1,0,1,1)=0,NA(),OFFSET(" + F4_PRO.Properties.Resources.ShRaschet + "!RC,R1C1,0,1,1))";
            // Rows 4 to 6 hold the three change ratios from the Diff helpers.
            Excel.Range rng5 = rs.Range[rs.Cells[4, 4], rs.Cells[6, LastColumn - column + 4 + Fper]];
            rng5.Style = "Percent";

            // Rows 2 and 3 hold model-plus-forecast and data-plus-forecast values; rows 7 and 8
            // below hold trend and model error.
            Excel.Range rng3 = rs.Range[rs.Cells[2, 4], rs.Cells[3, LastColumn - column + 4 + Fper]];
            rng3.Style = "Currency";
            rng3.NumberFormat = "#,##0 ;[Red]-#,##0 ";

            Excel.Range rng6 = rs.Range[rs.Cells[7, 4], rs.Cells[8, LastColumn - column + 4 + Fper]];
            rng6.Style = "Currency";
            rng6.NumberFormat = "#,##0 ;[Red]-#,##0 ";

            Podsvetka(rs, 4, 4, 6, LastColumn - column + 4 + Fper);

            Excel.Range rngX = rs.Range[rs.Cells[3, 4], rs.Cells[3, LastColumn - column + 4 + Fper]];
            Podsvetka(rs, 3, 4, 3, LastColumn - column + 4 + Fper);

            HistogramSales(LastColumn - column + Fper);

            rs.Columns["D:O"].ColumnWidth = 6;

            Application.ScreenUpdating = true;
        }

        /// <summary>
        /// Вывод на лист ShRaschet блоков по 8 строк, которые читает дашборд продаж (DataTodashboardSales):
        /// 1 - уровни, MAPE, модель; 2 - модель и прогноз; 3 - данные и прогноз; 4-6 - изменения к прошлому периоду,
        /// к тому же периоду прошлого года и нарастающим итогом к прошлому году; 7 - тренд; 8 - ошибка модели
        /// </summary>
        private void RashetNaListDashBoardSales(List<ModelsData> ModelData, long column, long LastColumn, int Fper, int InXP)
        {
            // The sheet is recreated so that no rows from an earlier run remain under the new
            // blocks.
            DellSameSheet(F4_PRO.Properties.Resources.ShRaschet);
            Application.Worksheets.Add();
            Excel.Worksheet list = Application.ActiveSheet;
            list.Name = F4_PRO.Properties.Resources.ShRaschet;

            // Line advances by 8 for every entry, even a skipped one, so entry k always starts at
            // row 1 + 8k and matches scroll offset 8k.
            long Line = 1;
            long LastStolb = LastColumn - column + 4 + Fper;
            string lvl1 = "";
            foreach (ModelsData data in ModelData)
            {
                // Entries with no cleaned data or a zero forecast sum leave their block empty. The
                // dashboard then shows #N/A, because an empty cell compares equal to 0.
                if (data.CleanData.Count != 0 && data.Forecast.Sum() != 0)
                {
                    // History followed by forecast, so the change rows compare forecast periods
                    // with real data across the boundary.
                    List<double> DataForecast = data.CleanData.Concat(data.Forecast).ToList();
                    // When the caller passes 0, the first written entry supplies InXP. Because the
                    // parameter itself is overwritten, that value is kept for all later entries.
                    if (InXP == 0)
                    {
                        InXP = data.InXP;
                    }
                    // An empty uroven1 inherits the last non-empty one, and the level is written
                    // into column B of all eight rows of the block.
                    if (data.uroven1.Length > 0)
                        lvl1 = data.uroven1;
                    list.Range[list.Cells[Line, 2], list.Cells[Line + 7, 2]].Value2 = lvl1;
                    list.Cells[Line, 3] = data.uroven2;
                    list.Cells[Line, 4] = data.MAPE;
                    list.Cells[Line, 5] = F4_PRO.Properties.Resources.StTochPod;
                    list.Cells[Line, 6] = ModelName(data.ModelName, data.Param1, data.Param2, data.Param3, data.Param4);
                    list.Cells[Line + 1, 3] = F4_PRO.Properties.Resources.ModelForecast;
                    list.Cells[Line + 2, 3] = F4_PRO.Properties.Resources.DataForecast;
                    list.Cells[Line + 3, 3] = F4_PRO.Properties.Resources.StDiffPrev;
                    list.Cells[Line + 4, 3] = F4_PRO.Properties.Resources.StDiffPrevYear;
                    list.Cells[Line + 5, 3] = F4_PRO.Properties.Resources.StDiffSumPrevYear;
                    list.Cells[Line + 6, 3] = F4_PRO.Properties.Resources.Trend;
                    list.Cells[Line + 7, 3] = F4_PRO.Properties.Resources.Er;
                    list.Range[list.Cells[Line + 1, 4], list.Cells[Line + 1, LastStolb]].Value2 = data.Model.Concat(data.Forecast).ToArray();
                    list.Range[list.Cells[Line + 2, 4], list.Cells[Line + 2, LastStolb]].Value2 = DataForecast.ToArray();
                    list.Range[list.Cells[Line + 3, 4], list.Cells[Line + 3, LastStolb]].Value2 = DiffMonthusPrev(DataForecast).ToArray();
                    list.Range[list.Cells[Line + 4, 4], list.Cells[Line + 4, LastStolb]].Value2 = DiffMonthusPrevYear(DataForecast, InXP).ToArray();
                    list.Range[list.Cells[Line + 5, 4], list.Cells[Line + 5, LastStolb]].Value2 = DiffSumPrevYear(DataForecast, InXP).ToArray();
                    list.Range[list.Cells[Line + 6, 4], list.Cells[Line + 6, LastStolb]].Value2 = data.Trend.ToArray();
                    // The error row covers only the history part, columns 4 to 3 +
                    // CleanData.Count, so the forecast columns stay empty.
                    list.Range[list.Cells[Line + 7, 4], list.Cells[Line + 7, 3 + data.CleanData.Count]].Value2 = data.fErrorETS.ToArray();
                }
                // Shows the starting row of the block just processed.
                Application.StatusBar = F4_PRO.Properties.Resources.StatusForecastToList + Line;
                Line = Line + 8;
            }
        }

        /// <summary>
        /// Example: [100, 110, 0, 50] gives [0, 0.1, -1, 0]. The first value has no predecessor,
        /// and the last one follows a zero, so both are written as 0 instead of dividing.
        /// </summary>
        private List<double> DiffMonthusPrev(List<double> Data) //Расчет изменения относительно предыдущего значения
        {
            List<double> Output = new List<double>();
            int MaxRows = Data.Count();
            for (int i = 0; i < MaxRows; i++)
            {
                if (i > 0)
                {
                    if (Data[i - 1] != 0)
                    {
                        Output.Add(((Data[i] - Data[i - 1]) / Data[i - 1]));
                    }
                    else
                    {
                        Output.Add(0);
                    }
                }
                else
                {
                    Output.Add(0);
                }
            }

            return Output;
        }

        /// <summary>
        /// Compares each value with the one InXP positions earlier. With InXP = 12, index 12 is
        /// compared with index 0, and the first 12 outputs are 0.
        /// </summary>
        private List<double> DiffMonthusPrevYear(List<double> Data, int InXP) //Расчет изменения относительно того же периода предыдущего года
        {
            List<double> Output = new List<double>();
            int MaxRows = Data.Count();
            for (int i = 0; i < MaxRows; i++)
            {
                if (i >= InXP)
                {
                    if (Data[i - InXP] != 0)
                    {
                        Output.Add(((Data[i] - Data[i - InXP]) / Data[i - InXP]));
                    }
                    else
                    {
                        Output.Add(0);
                    }
                }
                else
                {
                    Output.Add(0);
                }
            }

            return Output;
        }

        private List<double> DiffSumPrevYear(List<double> Data, int InXP) //Расчет изменения относительно предыдущего значения сумма с начала года
        {
            List<double> Output = new List<double>();
            int MaxRows = Data.Count();
            double NowSum = 0;
            double PrevSum = 0;
            int Per = 0;
            // Per counts positions within the current run of InXP values that starts at index
            // InXP, and resets every InXP steps. The sums therefore cover the values from the
            // start of that run up to i, compared with the same positions InXP earlier. Example
            // with InXP = 4 and Data = [10, 10, 10, 10, 12, 14, ...]: at i = 4, Per = 0, so (12 -
            // 10) / 10 = 0.2. At i = 5, Per = 1, so (26 - 20) / 20 = 0.3. At i = 8, Per resets to
            // 0.
            for (int i = 0; i < MaxRows; i++)
            {
                if (i >= InXP)
                {
                    if (Per == InXP) Per = 0;
                    NowSum = PrevSum = 0;
                    for (int k = 0; k <= Per; k++)
                    {
                        NowSum = NowSum + Data[i - k];
                        PrevSum = PrevSum + Data[i - k - InXP];
                    }
                    Per++;
                    // A zero sum for the earlier run gives 0 rather than dividing by zero.
                    if (PrevSum != 0)
                    {
                        Output.Add((NowSum - PrevSum) / PrevSum);
                    }
                    else
                    {
                        Output.Add(0);
                    }
                }
                else
                {
                    Output.Add(0);
                }
            }

            return Output;
        }
    }
}
