using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Excel;
using LogicNP.CryptoLicensing;



namespace F4_PRO
{
    public partial class ThisAddIn
    {

        public void ExctractExcelParam(bool BNewBook, bool ToNewList)

        {
            // Зчитує дані з книги та робочого листу


            StWBName = Application.ActiveWorkbook.Name;
            StartSheet = Application.ActiveSheet.Name;


            StartC = Application.ActiveCell.Column;
            StartR = Application.ActiveCell.Row;
           


            // UsedRange need not start at column 1, so its first column is added. A used range
            // starting at column 3 and 5 columns wide ends at column 7. This is read before any
            // switch to a new book or sheet.
            LastCol = (long)(Application.ActiveSheet.UsedRange.Column + Application.ActiveSheet.UsedRange.Columns.Count - 1);



            if (BNewBook)
            // Використовується модальним вікном
            {
                // Тут - нова книга - потрібна для представлення звіту у BI

                ToNewBook();
                // ToNewBook changes the active workbook, so both names are read again.
                StWBName = Application.ActiveWorkbook.Name;
                StartSheet = Application.ActiveSheet.Name; // у Листі зчитуваних даних вже працюює ліст нової книги

            }

            if (ToNewList)
            {

                // На новий лист книги звіту

                ToNewListData();

                StartSheet = Application.ActiveSheet.Name; // у Листі  даних вже працюює ліст на книзі


            }


            // Unlike LastCol, LastRow and CollsLimit come from whichever sheet is active after the
            // switches.
            LastRow = (long)(Application.ActiveSheet.UsedRange.Row + Application.ActiveSheet.UsedRange.Rows.Count - 1);

            // This is the width only, without the used range's starting offset.
            CollsLimit = Application.ActiveSheet.UsedRange.Columns.Count;



            long c = StartC;
            long c_max = LastCol;

            long r, r_max = LastRow;
            double sum_col = 0;//Додаткове значення суми колонки
            string sum_col_str = "";
            StringTo tmp_sumcol = new StringTo();


            // Визначення номеру останньої колони на якій є дані у таблицях
            if (LastCol > StartC)
            { 

                bool state_end = false;
                do
                {

                    for (r = StartR; r <= r_max; r++)
                    {

                        // Uses the displayed text. A column counts as filled only when some row
                        // from StartR down parses to a non-zero number, so zeros and plain text
                        // count as empty.
                        sum_col_str = Application.WorksheetFunction.Trim(Application.ActiveSheet.Cells[r, c_max].text);
                        tmp_sumcol.StringToDouble(sum_col_str);
                        sum_col = tmp_sumcol.StrToDoub;
                        if (sum_col != 0 ) // якщо вже хоч це у колонці є яке-небуь значення
                        {
                            state_end = true;
                            break;
                        }

                    }

                    if (state_end)
                    {
                        break;
                    }

                    c_max--;

                }
                while (c_max != c);

                LastCol = c_max;

            }
            else
            {
                // The used range does not reach past the start column.
                LastCol = StartC;
            }
        }

        

    }//--------- End partial class


}
