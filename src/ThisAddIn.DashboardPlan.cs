/*
 * Builds a scrollable dashboard sheet that shows one block of rows from the plan calculation sheet
 * at a time. DashBoardPlan deletes any earlier dashboard, runs the calculation step, then adds a
 * fresh sheet whose cells read the calculation sheet through OFFSET. A scroll bar writes the
 * current row offset into A1, so every formula on the sheet moves together, and a colour scale and
 * a chart are added last.
 */
namespace F4_PRO
{
    using F4_PRO.Properties;
    using Microsoft.Office.Interop.Excel;
    using Microsoft.Office.Tools;
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    public sealed partial class ThisAddIn : AddInBase
    {
        private void DashBoardPlan(List<ModelsData> ModelData, string StWBName, string StartSheet, long row, long column, long LastColumn, int Fper, int InXP)
        {
            this.Application.ScreenUpdating = false;
            this.DellSameSheet(Resources.ShDashBoardPlan);
            this.RashetNaListDashBoardPlan(ModelData, column, LastColumn, row, Fper, StartSheet);
            this.Application.Worksheets.Add(Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            Worksheet worksheet = (Worksheet)this.Application.ActiveSheet;
            worksheet.Name = Resources.ShDashBoardPlan;

            var scroll = worksheet.Shapes.AddFormControl(XlFormControl.xlScrollBar, 0, 0, 48, 360).ControlFormat;
            scroll.Value = 0;
            scroll.Min = 0;
            // Each scroll step moves the view 6 rows, so with 3 models A1 takes the values 0, 6 or
            // 12.
            scroll.Max = (ModelData.Count * 6) - 6;
            scroll.SmallChange = 6;
            scroll.LargeChange = 6;
            scroll.LinkedCell = "$A$1";
            // RC[-1] shifts the calculation sheet one column left of the formula cell, and R1C1
            // adds the scroll offset; zeros become #N/A.
            string offsetFormula = string.Concat(new object[] { "=IF(OFFSET(", Resources.ShRaschetPlan, "!RC[-1],R1C1,0,1,1)=0,NA(),OFFSET(", Resources.ShRaschetPlan, "!RC[-1],R1C1,0,1,1))" });
            // Row 1 starts at column B so the linked cell A1 is never overwritten.
            Range headerRange = (Range)worksheet.Range[worksheet.Cells[1, 2], worksheet.Cells[1, 7]];
            headerRange.FormulaR1C1 = offsetFormula;
            Range percentCell = (Range)worksheet.Cells[1, 5];
            percentCell.Style = "Percent";

            // The last column is LastColumn - column + 4 + Fper + 1, e.g. 14 - 3 + 4 + 6 + 1 = 22.
            Range dataRange = (Range)worksheet.Range[worksheet.Cells[2, 2], worksheet.Cells[6, ((LastColumn - column) + 4L) + Fper + 1L]];
            dataRange.FormulaR1C1 = offsetFormula;
            dataRange.Style = "Currency";
            dataRange.NumberFormat = "#,##0 ;[Red]-#,##0 ";
            var formatConditions = dataRange.FormatConditions;
            formatConditions.AddColorScale(3);
            dynamic lastCondition = formatConditions[formatConditions.Count];
            lastCondition.SetFirstPriority();
            // After SetFirstPriority the colour scale just added is index 1.
            dynamic condition = formatConditions[1];
            condition.ColorScaleCriteria[1].Type = XlConditionValueTypes.xlConditionValueLowestValue;
            condition.ColorScaleCriteria[1].FormatColor.ThemeColor = XlThemeColor.xlThemeColorLight2;
            condition.ColorScaleCriteria[1].FormatColor.TintAndShade = 0.399975585192419;
            condition.ColorScaleCriteria[2].Type = XlConditionValueTypes.xlConditionValuePercentile;
            condition.ColorScaleCriteria[2].Value = 50;
            condition.ColorScaleCriteria[2].FormatColor.ThemeColor = XlThemeColor.xlThemeColorAccent3;
            condition.ColorScaleCriteria[2].FormatColor.TintAndShade = 0.799981688894314;
            condition.ColorScaleCriteria[3].Type = XlConditionValueTypes.xlConditionValueHighestValue;
            condition.ColorScaleCriteria[3].FormatColor.ThemeColor = XlThemeColor.xlThemeColorAccent6;
            condition.ColorScaleCriteria[3].FormatColor.TintAndShade = -0.249977111117893;

            GrafikTrendModelForecast((LastColumn - column) + Fper + 4L + 1L, 6L, 79, 279, Resources.ShDashBoardPlan);

            this.Application.ScreenUpdating = true;
        }
    }
}
