namespace F4_PRO
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using Excel = Microsoft.Office.Interop.Excel;
    using Office = Microsoft.Office.Core;
    using Microsoft.Office.Tools.Excel;




    public sealed partial class ThisAddIn
    {
        


        /// <summary>
        /// Rebuilds the sheet named by Basa1C from scratch: one block of rows per model, every
        /// block the same height, with each series right-aligned so all blocks end on the same last
        /// period.
        /// </summary>
        private void Tobasa(List<ModelsData> ModelData , long column, long LastColumn, int Fper, int InXP)
        {
            


            Application.ScreenUpdating = false;

            Excel.Worksheet SH = Application.ActiveSheet;
            Excel.Workbook wb = Application.ActiveWorkbook;
            foreach (Excel.Worksheet fsh in wb.Worksheets)
            {
                if (fsh.Name == Properties.Resources.Basa1C)
                {
                    // Clear SH when the sheet being deleted is the active one, so the final Select
                    // falls back to the new sheet instead of a deleted one.
                    if (SH.Name == fsh.Name)
                    {
                        SH = null;
                    }
                    // Alerts off so Excel does not ask the user to confirm the delete.
                    Application.DisplayAlerts = false;
                    fsh.Delete();
                    Application.DisplayAlerts = true;
                    
                }
            }

            

                Application.Worksheets.Add(System.Reflection.Missing.Value,
                                             System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                             System.Reflection.Missing.Value);
                // Worksheets.Add makes the new sheet active, which is how it is picked up here.
                Excel.Worksheet cutWorkSheet = Application.ActiveSheet;
               
                cutWorkSheet.Name = Properties.Resources.Basa1C;

                long listrows = 2;

                cutWorkSheet.Cells[1, 1] = Properties.Resources.Date;
                cutWorkSheet.Cells[1, 2] = Properties.Resources.NPeriod;
                cutWorkSheet.Cells[1, 3] = Properties.Resources.Group1;
                cutWorkSheet.Cells[1, 4] = Properties.Resources.Group2;
                cutWorkSheet.Cells[1, 5] = Properties.Resources.Parametr;
                cutWorkSheet.Cells[1, 6] = Properties.Resources.DataForecast;


                cutWorkSheet.Cells[1, 7] = Properties.Resources.Trend;
                cutWorkSheet.Cells[1, 8] = Properties.Resources.StTop;
                cutWorkSheet.Cells[1, 9] = Properties.Resources.GranicaNiz;

            foreach (var Model_ in ModelData)
            {
                // Models with no clean data or a zero sum get no block, and listrows does not
                // move.
                if (Model_.CleanData.Count != 0 && Model_.CleanData.Sum() != 0)
                {
                    Int32 seriesLength = (Model_.CleanData.Count + Model_.Forecast.Count);
                    // Block height is the source column span plus the forecast periods. With
                    // column 3, LastColumn 14 and Fper 6 that is 18 rows; 10 clean plus 6 forecast
                    // values leave emptyRows 2 at the top of the block.
                    int SkolkoRowsNuzno = (int)(LastColumn - column + Fper + 1);

                    int emptyRows = SkolkoRowsNuzno - seriesLength;

                    

               
                    Excel.Range numbersRange = cutWorkSheet.Range[cutWorkSheet.Cells[listrows, 1],
                                                                cutWorkSheet.Cells[listrows + SkolkoRowsNuzno - 1, 2]];

                    // Writes period numbers 1..N into columns 1 and 2; Transpose turns the
                    // one-dimensional array into a column. Column 1 is then overwritten with dates
                    // on the fact rows only.
                    numbersRange.Value = Application.WorksheetFunction.Transpose((Enumerable.Range(1, SkolkoRowsNuzno).ToArray()));

                   

                    Excel.Range datesRange = cutWorkSheet.Range[cutWorkSheet.Cells[listrows + emptyRows , 1],
                                                                cutWorkSheet.Cells[listrows + emptyRows + Model_.CleanData.Count - 1, 1]];
                    // Takes the last CleanData.Count dates so each date lines up with its clean
                    // value.
                    datesRange.Value = Application.WorksheetFunction.Transpose(Model_.Date.Skip(Model_.Date.Count - Model_.CleanData.Count).ToArray());

                    Excel.Range Column1 = cutWorkSheet.Range[cutWorkSheet.Cells[listrows + emptyRows, 3],
                                                                cutWorkSheet.Cells[listrows + SkolkoRowsNuzno - 1, 3]];

                    Column1.Value = Model_.uroven1;

                    Excel.Range Column2 = cutWorkSheet.Range[cutWorkSheet.Cells[listrows + emptyRows, 4],
                                                                cutWorkSheet.Cells[listrows + SkolkoRowsNuzno - 1, 4]];

                    Column2.Value = Model_.uroven2;

                    Excel.Range Column3 = cutWorkSheet.Range[cutWorkSheet.Cells[listrows + emptyRows, 5],
                                                                cutWorkSheet.Cells[listrows + emptyRows + Model_.CleanData.Count - 1, 5]];

                    Column3.Value = "Fact";

                    Excel.Range Column5 = cutWorkSheet.Range[cutWorkSheet.Cells[listrows + Model_.CleanData.Count + emptyRows, 5],
                                                                cutWorkSheet.Cells[listrows + SkolkoRowsNuzno - 1, 5]];

                    Column5.Value = "Forecast";
                    

                    // Value columns are written only when the forecast sum is nonzero; otherwise
                    // the block keeps just numbers, dates, groups and labels.
                    if (Model_.Forecast.Sum() != 0)
                    {

                        Excel.Range Column6 = cutWorkSheet.Range[cutWorkSheet.Cells[listrows + emptyRows, 6],
                                                                    cutWorkSheet.Cells[listrows + SkolkoRowsNuzno - 1, 6]];
                        Column6.Value = Application.WorksheetFunction.Transpose(Model_.CleanData.Concat(Model_.Forecast).ToArray());

                        Excel.Range Column_ColcTrend = cutWorkSheet.Range[cutWorkSheet.Cells[listrows + emptyRows, 7],
                                                                    cutWorkSheet.Cells[listrows + SkolkoRowsNuzno - 1, 7]];
                       
                        Column_ColcTrend.Value = Application.WorksheetFunction.Transpose(Model_.Trend.ToArray());

                        Excel.Range Column_TopBorder = cutWorkSheet.Range[cutWorkSheet.Cells[listrows + emptyRows, 8],
                                                                    cutWorkSheet.Cells[listrows + SkolkoRowsNuzno - 1, 8]];
                        // Fitted Model values fill the fact rows, the border values the forecast
                        // rows.
                        Column_TopBorder.Value = Application.WorksheetFunction.Transpose(Model_.Model.Concat(Model_.TopBorder).ToArray());

                        Excel.Range Column_BottomBorder = cutWorkSheet.Range[cutWorkSheet.Cells[listrows + emptyRows, 9],
                                                                    cutWorkSheet.Cells[listrows + SkolkoRowsNuzno - 1, 9]];
                        Column_BottomBorder.Value = Application.WorksheetFunction.Transpose(Model_.Model.Concat(Model_.BottomBorder).ToArray());
                    }


                    listrows = listrows + SkolkoRowsNuzno;
                }
                Application.StatusBar = Properties.Resources.StatusForecastToList + listrows;
            }


            // listrows is one past the last written row, so the format reaches one extra empty
            // row.
            Excel.Range Total = cutWorkSheet.Range[cutWorkSheet.Cells[1, 6],
                                                 cutWorkSheet.Cells[listrows, 9]];
           
            Total.Style = "Comma";
            Total.NumberFormat = "#,##0.0_ ;[Red]-#,##0.0 ";

            (SH ?? cutWorkSheet).Select();

                Application.ScreenUpdating = true;
            

        }



        

    }
}
