/*
 * Adds a three-colour scale conditional format to a rectangular block of a worksheet, with the
 * colours keyed to the lowest value, the 50th percentile and the highest value.
 */
using System;
using System.Windows.Forms;
using LogicNP.CryptoLicensing;
using System.Net.Mail;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Excel;



namespace F4_PRO
{
    public partial class ThisAddIn
    {
        private void Podsvetka(Excel.Worksheet sheet, long row1, long col1, long row2, long col2)
        {
            // The two cells are opposite corners of the block, and both rows and columns are
            // inclusive.
            Excel.Range rng = sheet.Range[sheet.Cells[row1, col1], sheet.Cells[row2, col2]];
            rng.FormatConditions.AddColorScale(3);
            // The new condition is added last. Moving it to first priority puts it at index 1,
            // which is why every later line edits FormatConditions[1].
            rng.FormatConditions[rng.FormatConditions.Count].SetFirstPriority();
            rng.FormatConditions[1].ColorScaleCriteria[1].Type =
           Excel.XlConditionValueTypes.xlConditionValueLowestValue;
            rng.FormatConditions[1].ColorScaleCriteria[1].FormatColor.ThemeColor =
            Excel.XlThemeColor.xlThemeColorLight2;
            rng.FormatConditions[1].ColorScaleCriteria[1].FormatColor.TintAndShade = 0.399975585192419;

            // The midpoint is placed at the 50th percentile, so values at the median get the
            // middle colour.
            rng.FormatConditions[1].ColorScaleCriteria[2].Type =
            Excel.XlConditionValueTypes.xlConditionValuePercentile;
            rng.FormatConditions[1].ColorScaleCriteria[2].Value = 50;
            rng.FormatConditions[1].ColorScaleCriteria[2].FormatColor.ThemeColor =
            Excel.XlThemeColor.xlThemeColorAccent3;
            rng.FormatConditions[1].ColorScaleCriteria[2].FormatColor.TintAndShade = 0.799981688894314;

            rng.FormatConditions[1].ColorScaleCriteria[3].Type =
            Excel.XlConditionValueTypes.xlConditionValueHighestValue;
            rng.FormatConditions[1].ColorScaleCriteria[3].FormatColor.ThemeColor =
            Excel.XlThemeColor.xlThemeColorAccent6;
            // A negative TintAndShade darkens the theme colour, while the positive values above
            // lighten it.
            rng.FormatConditions[1].ColorScaleCriteria[3].FormatColor.TintAndShade = -0.249977111117893;
        }
    }
}
