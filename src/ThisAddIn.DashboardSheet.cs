/*
 * Writes model results to a fresh calculation sheet, replacing any sheet with the same name, and
 * stacks one 14-row block per model. Each block has two level columns and a label column, then
 * value rows starting at column 4. The value rows hold history plus forecast, trend, both forecast
 * borders, smoothed values, forecast-only rows, fitted values, residuals, and a 20-bin residual
 * histogram. Screen updating is turned off for the whole write and switched back on only after the
 * final number formatting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using F4_PRO.Properties;

namespace F4_PRO
{
    public partial class ThisAddIn
    {
        #region Расчет

        #region Подготовка к расчету

        /// <summary>
        /// Вывод расчетов на лист
        /// </summary>
        /// <param name="ModelData">Данные о моделях</param>
        /// <param name="column">Кол-во значащих исходных данных</param>
        /// <param name="LastColumn">Кол-во столбцов на исходном листе</param>
        /// <param name="Fper">Необходимое кол-во прогнозных значений</param>
        /// <param name="InXP">Индекс последнего исходного значения</param>
        private void RashetNaListDashBoard(List<ModelsData> ModelData, long column, long LastColumn, int Fper, int InXP)
        {
            Application.ScreenUpdating = false;//Отключение обновления экрана
            Excel.Workbook workbook = Application.ActiveWorkbook;
            foreach (Excel.Worksheet w in workbook.Worksheets)
            {
                if (w.Name == Properties.Resources.ShRaschet)
                {
                    // Alerts are turned off so Excel does not ask for confirmation before deleting
                    // the old sheet, and they are turned back on right after.
                    Application.DisplayAlerts = false;
                    w.Delete();
                    Application.DisplayAlerts = true;
                }
            }
            // The added sheet becomes the active sheet, so ActiveSheet on the next line returns
            // it.
            Application.Worksheets.Add();
            Excel.Worksheet list = Application.ActiveSheet;
            list.Name = Properties.Resources.ShRaschet;
            
            {
                List<double> SortedList = new List<double>();
                // Row offsets inside one model block, counted from Line; rows 2 to 4 of the block
                // use literal offsets instead.
                const int L_FLower = 1;
                const int Ses_borders = 5;
                const int L_ForData = 6;
                const int LTrend = 7;
                const int LTop = 8;
                const int LBot = 9;
                const int LModel = 10;
                const int LEr = 11;

                // Columns 1 and 2 hold the level names, column 3 holds the row labels, and values
                // start at column 4 (Stolb2).
                long Line = 1;                
                long Stolb = 1;
                long Stolb1 = Stolb + 2;
                long Stolb2 = Stolb + 3;
                // The last column of the rows that span both history and forecast.
                long LastStolb = LastColumn-column+4+Fper;
                // Forecast-only rows span Stolb2 to Stolb1 + Fper, which is exactly Fper cells;
                // for Fper = 12 that is columns 4 to 15.
                long stolbForData = Stolb1 + Fper;
                // Kept across loop passes, so a model with an empty level name repeats the last
                // non-empty one.
                string lvl1 = "";
                string lvl2 = "";
                foreach (ModelsData data in ModelData)
                {
                    // Labels are written for every model, even one whose data is skipped below;
                    // this cell is overwritten by the model name when data is present.
                    list.Cells[Line, Stolb1 + 2] = Properties.Resources.StTochPod;
                    list.Cells[Line, Stolb1] = Properties.Resources.StMAPE;
                    list.Cells[Line + L_FLower, Stolb1] = Properties.Resources.DataForecast;
                    list.Cells[Line + 2, Stolb1] = Properties.Resources.Trend;
                    list.Cells[Line + 3, Stolb1] = Properties.Resources.StTochPod + " + " + Properties.Resources.StTop;
                    list.Cells[Line + 4, Stolb1] = Properties.Resources.StTochPod + " + " + Properties.Resources.StBot;
                    list.Cells[Line + Ses_borders, Stolb1] = Properties.Resources.StSes;
                    list.Cells[Line + L_ForData, Stolb1] = Properties.Resources.StForSes;
                    list.Cells[Line + LTrend, Stolb1] = Properties.Resources.Trend;
                    list.Cells[Line + LTop, Stolb1] = Properties.Resources.StTop;
                    list.Cells[Line + LBot, Stolb1] = Properties.Resources.StBot;
                    list.Cells[Line + LModel, Stolb1] = Properties.Resources.StTochPod;
                    list.Cells[Line + LEr, Stolb1] = Properties.Resources.Er;
                    list.Cells[Line + LEr + 1, Stolb1] = Properties.Resources.Er;
                    list.Cells[Line + LEr + 2, Stolb1] = Properties.Resources.Freq;
                    // Models with no history or with an all-zero forecast keep only their labels,
                    // but Line still advances past their block.
                    if (data.CleanData.Count!=0 && data.Forecast.Sum()!=0)
                    {
                        Excel.Range Cell = list.Range[list.Cells[Line, Stolb],list.Cells[Line+LEr+2,Stolb]];
                        if (data.uroven1.Length > 0)
                            lvl1 = data.uroven1;
                        // One level name is written into all 14 rows of the block, in column 1
                        // (column 2 for the second level).
                        Cell.Value2 = lvl1;

                        Excel.Range Cell2 = list.Range[list.Cells[Line, Stolb + 1], list.Cells[Line + LEr + 2, Stolb + 1]];
                        if (data.uroven2.Length > 0)
                            lvl2 = data.uroven2;
                        Cell2.Value2 = lvl2;
                        list.Cells[Line, Stolb2 + 2] = ModelName(data.ModelName,data.Param1,data.Param2,data.Param3,data.Param4);
                        list.Cells[Line, Stolb2] = data.MAPE;
                        Excel.Range cellRangeField = list.Range[list.Cells[Line + 1, Stolb2], list.Cells[Line + 1, LastStolb]];
                        // History values followed by forecast values, in a single row.
                        cellRangeField.Value2 = data.CleanData.Concat(data.Forecast).ToArray();

                        Excel.Range cellRangeTrend = list.Range[list.Cells[Line + 2, Stolb2], list.Cells[Line + 2, LastStolb]];
                        cellRangeTrend.set_Value(Type.Missing, data.Trend.ToArray());


                        Excel.Range cellRangeUD = list.Range[list.Cells[Line + 3, Stolb2], list.Cells[Line + 3, LastStolb]];
                        // Fitted values followed by the upper forecast border; the next row does
                        // the same with the lower border.
                        cellRangeUD.Value2 = data.Model.Concat(data.TopBorder).ToArray();

                        Excel.Range cellRangeLD = list.Range[list.Cells[Line + 4, Stolb2], list.Cells[Line + 4, LastStolb]];
                        cellRangeLD.Value2 = data.Model.Concat(data.BottomBorder).ToArray();

                        // Spans Stolb2 to Stolb1 + InXP, which is InXP cells.
                        Excel.Range cellRangeSes = list.Range[list.Cells[Line + Ses_borders, Stolb2], list.Cells[Line + Ses_borders, Stolb1 + data.InXP]];
                        cellRangeSes.set_Value(Type.Missing, data.Ses.ToArray());

                        Excel.Range cellFData = list.Range[list.Cells[Line + L_ForData, Stolb2], list.Cells[Line + L_ForData, stolbForData]];
                        cellFData.Value2 = data.Forecast.ToArray();

                        Excel.Range cellRangeTrendF = list.Range[list.Cells[Line + LTrend, Stolb2], list.Cells[Line + LTrend, stolbForData]];
                        // When the history is no longer than InXP, the whole Trend list goes into
                        // the Fper-cell range; otherwise only the Fper trend values that follow
                        // the history are taken, starting at index CleanData.Count.
                        if (data.CleanData.Count <= data.InXP)
                            cellRangeTrendF.set_Value(Type.Missing, data.Trend.ToArray());
                        else
                            cellRangeTrendF.set_Value(Type.Missing, data.Trend.GetRange(data.CleanData.Count, Fper).ToArray());
                        
                        Excel.Range cellRangeTF = list.Range[list.Cells[Line + LTop, Stolb2], list.Cells[Line + LTop, stolbForData]];
                        cellRangeTF.Value2 = data.TopBorder.ToArray();

                        Excel.Range cellRangeBF = list.Range[list.Cells[Line + LBot, Stolb2], list.Cells[Line + LBot, stolbForData]];
                        cellRangeBF.Value2 = data.BottomBorder.ToArray();

                        Excel.Range cellRangeModel = list.Range[list.Cells[Line + LModel, Stolb2], list.Cells[Line + LModel, Stolb2 + data.CleanData.Count - 1]];
                        cellRangeModel.Value2 = data.Model.ToArray();

                        Excel.Range cellRangeEr = list.Range[list.Cells[Line + LEr, Stolb2], list.Cells[Line + LEr, Stolb2 + data.CleanData.Count - 1]];
                        // Residual for each history point is the actual value minus the fitted
                        // model value, so Model must have at least CleanData.Count items.
                        cellRangeEr.Value2 = Enumerable.Range(0, data.CleanData.Count).Select(x => data.CleanData[x] - data.Model[x]).ToArray();

                        SortedList = Enumerable.Range(0, data.CleanData.Count).Select(x => data.CleanData[x] - data.Model[x]).ToList();
                        SortedList.Sort();
                        // Widening by 1 on each side keeps the smallest and largest residuals
                        // inside the bins. For residuals from -2 to 3 the range is -3 to 4, each
                        // bin is 0.35 wide, and the first upper bound is -2.65.
                        double minLim = SortedList.Min() - 1;
                        double maxLim = SortedList.Max() + 1;
                        double countInterval = 20;
                        double intervalLen = (maxLim - minLim) / countInterval;
                        List<double> indexes = new List<double>();
                        List<int> Frequency = new List<int>();
                        double currentIndex = minLim;
                        double intervalBound = currentIndex + intervalLen;
                        // Builds 20 upper bin bounds, each one bin width above the previous, with
                        // all counters starting at zero.
                        for (double i = 0; i < countInterval; i++)
                        {
                            indexes.Add(intervalBound);
                            Frequency.Add(0);
                            intervalBound += intervalLen;
                        }
                        foreach (double value in SortedList)
                        {
                            int j = 0;
                            // Each residual is counted in the first bin whose upper bound is at or
                            // above it; with the widened range the largest residual always falls
                            // in a bin.
                            foreach (double end in indexes)
                            {
                                if (value <= end)
                                {
                                    Frequency[j] = Frequency[j] + 1;
                                    break;
                                }
                                j++;
                            }
                        }
                        // Bin upper bounds go on the second-to-last row of the block and their
                        // counts on the last row, each row 20 cells wide.
                        Excel.Range cellRangeIndexes = list.Range[list.Cells[Line+LEr+1, Stolb2], list.Cells[Line+LEr+1, Stolb2 + countInterval - 1]];
                        cellRangeIndexes.Value2 = indexes.ToArray();

                        Excel.Range cellFreq = list.Range[list.Cells[Line + LEr + 2, Stolb2], list.Cells[Line + LEr + 2, Stolb2 + countInterval - 1]];
                        cellFreq.Value2 = Frequency.ToArray();
                    }
                    Application.StatusBar = Properties.Resources.StatusForecastToList + Line;
                    // Moves to the next block: LEr + 3 = 14 rows, covering offsets 0 to 13.
                    Line = Line + LEr + 3;
                }
                // Formatting covers value columns from row 1 through the row after the last block;
                // the level and label columns are left unformatted.
                Excel.Range Cells = list.Range[list.Cells[1, Stolb2], list.Cells[Line, LastStolb]];
                Cells.Style = "Comma";
                Cells.NumberFormat = "#,##0.0_ ;[Red]-#,##0.0 ";
                Application.ScreenUpdating = true; //Включение обновления экрана
            }

        }
        #endregion
        #endregion
    }
}
