/*
 * Writes a list of fractions into one worksheet column and formats it as percentages with a
 * three-colour scale shaded from lowest through median to highest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Tools.Excel;
using Microsoft.Win32;


namespace F4_PRO
{
    public sealed partial class ThisAddIn
    {
        private void DolaToList(List<double> Dola, long StartRow, long SC, string WBName, string WSheetName)
        {
            Excel.Worksheet WSheet;
            WSheet = Application.Workbooks[WBName].Worksheets[WSheetName];

            // The target range covers column SC from StartRow down to the shared LastRow field, so
            // the list is expected to fill exactly those rows.
            Excel.Range RCPercent = WSheet.Range[WSheet.Cells[StartRow, SC], WSheet.Cells[LastRow, SC]];
            // Transpose turns the flat array into a single column so each value lands in its own
            // row.
            RCPercent.Value = Application.WorksheetFunction.Transpose(Dola.ToArray());

            // Formatting errors are swallowed, so the values written above stay in place even when
            // styling fails.
            try
            {
                RCPercent.Style = "Percent"; RCPercent.FormatConditions.AddColorScale(3);
                // The new scale is last in the collection; moving it to first priority makes it
                // index 1, which every line below addresses.
                RCPercent.FormatConditions[RCPercent.FormatConditions.Count].SetFirstPriority();
                RCPercent.FormatConditions[1].ColorScaleCriteria[1].Type = Excel.XlConditionValueTypes.xlConditionValueLowestValue; // idx = 1
                RCPercent.FormatConditions[1].ColorScaleCriteria[1].FormatColor.ThemeColor = Excel.XlThemeColor.xlThemeColorLight2;
                RCPercent.FormatConditions[1].ColorScaleCriteria[1].FormatColor.TintAndShade = 0.399975585192419;

                // The middle colour stop sits at the 50th percentile, the column's median.
                RCPercent.FormatConditions[1].ColorScaleCriteria[2].Type = Excel.XlConditionValueTypes.xlConditionValuePercentile; // idx = 2
                RCPercent.FormatConditions[1].ColorScaleCriteria[2].Value = 50;
                RCPercent.FormatConditions[1].ColorScaleCriteria[2].FormatColor.ThemeColor = Excel.XlThemeColor.xlThemeColorAccent3;
                RCPercent.FormatConditions[1].ColorScaleCriteria[2].FormatColor.TintAndShade = 0.799981688894314;
                RCPercent.FormatConditions[1].ColorScaleCriteria[3].Type = Excel.XlConditionValueTypes.xlConditionValueHighestValue; // idx = 3
                RCPercent.FormatConditions[1].ColorScaleCriteria[3].FormatColor.ThemeColor = Excel.XlThemeColor.xlThemeColorAccent6;
                RCPercent.FormatConditions[1].ColorScaleCriteria[3].FormatColor.TintAndShade = -0.249977111117893;
            }
            catch { }
        }

    }
}
