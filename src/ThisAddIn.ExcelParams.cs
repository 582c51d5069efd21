/*
 * Records the active cell's position and the active sheet's used-range bounds in shared fields,
 * optionally moving to a new book or sheet first, then narrows LastCol to the rightmost column
 * with non-blank text.
 */
using System;
using System.Windows.Forms; 
using Excel = Microsoft.Office.Interop.Excel;
using System.Security.Cryptography;

namespace F4_PRO
{
    public sealed partial class ThisAddIn
    {
        public void ExctractExcelParam(int ColRadov, Boolean BNewBook, Boolean ToNewList)
        { 
            StWBName = Application.ActiveWorkbook.Name;
            StartSheet = Application.ActiveSheet.Name; 
            StartC = Application.ActiveCell.Column;
            StartR = Application.ActiveCell.Row;
            // Last used column, e.g. a used range starting at column 2 with 5 columns gives 2 + 5
            // - 1 = 6; it is read before any switch.
            LastCol = Application.ActiveSheet.UsedRange.Column + Application.ActiveSheet.UsedRange.Columns.Count - 1;

            if (BNewBook==true)
            {
                ToNewBook();
                // Names are read again after ToNewBook so later code uses whatever is then active.
                StWBName = Application.ActiveWorkbook.Name;
                StartSheet = Application.ActiveSheet.Name;
            }
            if (ToNewList == true)
            {
                ToNewListData();
                StartSheet = Application.ActiveSheet.Name;
            }
            // Zero scans down to the last used row; any other value checks only the start row.
            if (ColRadov == 0)
            {
                LastRow = Application.ActiveSheet.UsedRange.Row + Application.ActiveSheet.UsedRange.Rows.Count - 1;
            } else
            {
                LastRow = StartR;
            }
            CollsLimit = Application.ActiveSheet.Columns.Count;
            long n = StartC;
            long m = LastCol;
            StringTo myf = new StringTo();
            if (LastCol > StartC)
            {
                // Columns are checked right to left; a column stops the scan once any row from
                // StartR to LastRow trims to non-blank text.
                for (n = LastCol; n != StartC; n--)
                {
                    String SS = "";
                    for (m = StartR; m <= LastRow; m++)
                    {
                        SS = Application.WorksheetFunction.Trim(Application.ActiveSheet.Cells[m, n].text);
                        if (SS != "") break;
                    }
                    if (SS != "") break;
                }
                // If no column right of StartC has text, n ends at StartC.
                LastCol = n;
            } else {
                LastCol = StartC;
            }
        }
    }
}
