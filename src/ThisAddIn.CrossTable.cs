/*
 * Reads one row of a cross-table worksheet into a DataNew, taking the two cells left of the start
 * column as labels, skipping leading cells that read as zero, then collecting every remaining cell
 * through Lastcolumn as a number along with its header from the row above StartRow. Each cell is
 * first tried with double.TryParse, and StringTo.StringToDouble on the trimmed text is used when
 * that gives zero.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using System.Windows.Forms;


namespace F4_PRO
{
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {


        DataNew NewDataFromExcelCrosTabel(string StWBName, string StartSheet, long row, long column, long Lastcolumn, long StartRow)
        {
            // Offset of the last column, used inclusively: column 3 and Lastcolumn 7 give length
            // 4, covering cells 3 to 7.
            long length = Lastcolumn - column;
            double number = 0;

            string StNumber;
            int j = 0;

            DataNew d = new DataNew();
            // param2 comes from one column left and param1 from two columns left, each empty when
            // that column index would fall below 1.
            d.param2 =
                 (column - 1) > 0 ?
            (Application.WorksheetFunction.Trim(Application.Workbooks[StWBName].Worksheets[StartSheet].Cells[row, column - 1].text)) : "";
            d.param1 =
                (column - 2) > 0 ?
            (Application.WorksheetFunction.Trim(Application.Workbooks[StWBName].Worksheets[StartSheet].Cells[row, column - 2].text)) : "";

            StringTo obj = new StringTo();
            List<double> Data = new List<double>();
            List<string> DataMain = new List<string>();
            double.TryParse(Application.Workbooks[StWBName].Worksheets[StartSheet].Cells[row, column + j].text, out number);

            // A zero here means either a failed parse or a real zero, so the custom converter gets
            // a second try.
            if (number == 0)
            {
                StNumber = Application.WorksheetFunction.Trim(Application.Workbooks[StWBName].Worksheets[StartSheet].Cells[row, column + j].text);
                obj.StringToDouble(StNumber);
                number = obj.StrToDoub;
            }
            // Skips leading zero cells; if all are zero, j ends at length + 1 and the loop below
            // adds nothing.
            while (number == 0)
            {
                j++;
                if (j > length)
                {
                    break;
                }
                double.TryParse(Application.Workbooks[StWBName].Worksheets[StartSheet].Cells[row, column + j].text, out number);
                if (number == 0)
                {
                    StNumber = Application.WorksheetFunction.Trim(Application.Workbooks[StWBName].Worksheets[StartSheet].Cells[row, column + j].text);
                    obj.StringToDouble(StNumber);
                    number = obj.StrToDoub;
                }
            }

            // Once a nonzero cell is found, zeros after it are kept in place.
            for (int i = j; i <= length; i++)
            {
                double.TryParse(Application.Workbooks[StWBName].Worksheets[StartSheet].Cells[row, column + i].text, out number);
                if (number == 0)
                {
                    StNumber = Application.WorksheetFunction.Trim(Application.Workbooks[StWBName].Worksheets[StartSheet].Cells[row, column + i].text);
                    obj.StringToDouble(StNumber);
                    number = obj.StrToDoub;
                }
                if (number == 0)
                {
                    Data.Add(0);
                }
                else
                {
                    Data.Add(number);
                }

                // Headers are read only when StartRow is at least 2, so DataMain stays empty
                // otherwise while Data still fills.
                if ((StartRow - 1) > 0)
                {
                    DataMain.Add(Application.WorksheetFunction.Trim(Application.Workbooks[StWBName].Worksheets[StartSheet].Cells[StartRow - 1, column + i].text));
                }
            }
            d.Data = Data;
            d.DataMain = DataMain;
            return d;

        }



    }



}
