/*
 * Marks box-plot outliers in worksheet rows and adds a coefficient-of-variation column and an XYZ
 * class column to each row. Optional ABC and Dola columns can follow. XYZBoxPlots gives one
 * worksheet row to each DataLists entry, starting at row, with that entry's values in the columns
 * ending at LastColumn. For rows with more than two values, it shades outliers, writes formulas
 * just right of the data and, on the first row, adds headers with an AutoFilter. It then
 * colour-scales the CV column and, depending on ABC1 and bDola, fills ABC, ABC+XYZ and Dola
 * columns from StartR.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using F4_PRO.Properties;
using LogicNP.CryptoLicensing;


namespace F4_PRO
{
	public partial class ThisAddIn
	{
		private void XYZBoxPlots(List<DataNew> DataLists, string StWBName, string StartSheet, long row, long column, long LastColumn, int ABC1)
		{
			// Row cursor; it advances once per entry, skipped or not, so rows stay aligned with
			// DataLists order.
			int i = (int)row;
			foreach (var Data in DataLists)
			{
				var Max = new List<double>();
				var Min = new List<double>();
				var MaxEkstr = new List<double>();
				var MinEkstr = new List<double>();

				List<double> maxES = new List<double>();
				List<double> minES = new List<double>();
				List<double> maxEK = new List<double>();
				List<double> minEK = new List<double>();

				var functions = new FunctionsForecast();
				// At least three values are needed for quartiles; shorter entries get no
				// formatting or formulas.
				if (Data.Data.Count > 2)
				{
					functions.GetMedian(Data.Data.ToList());
					var Q1 = functions.FirstQuartile(Data.Data.ToList());
					var Q3 = functions.thirdQuartile(Data.Data.ToList());
					var IQR = Q3 - Q1;
					var IQR15 = IQR * 1.5;
					var IQR3 = IQR * 3;

					var bottomLimit = functions.MinQuartile(Data.Data.ToList(), Q1, IQR15);
					var topLimit = functions.MaxQuartile(Data.Data.ToList(), Q3, IQR15);

					// Tukey fences, e.g. Q1=10, Q3=20 gives IQR=10, inner fences 5 and 35, outer
					// fences -20 and 50.
					var VNMax = Q3 + IQR15;
					var VNMaxEkstr = Q3 + IQR3;
					var VNMin = Q1 - IQR15;
					var VNMinEkstr = Q1 - IQR3;

					for (int WW = 0; WW < 3; WW++)
					{
						maxES.Add(VNMax);
						maxEK.Add(VNMaxEkstr);
						minES.Add(VNMin);
						minEK.Add(VNMinEkstr);
					}

					Excel.Worksheet worksheet = Application.Workbooks[StWBName].Worksheets[StartSheet];
					// The values sit in the Count columns ending at LastColumn; after the loop col
					// is LastColumn+1.
					long col = LastColumn - Data.Data.Count() + 1;
					int j = 0;
					var indekseval = new List<double>();

					foreach (var d in Data.Data)
					{
						Excel.Range cell = worksheet.Cells[i, col];
						// With the fences above, 40 gets Accent5 (mild outlier) and 60 gets
						// Accent6 (extreme); values inside the fences keep their fill.
						if ((d > VNMax) && (d <= VNMaxEkstr))
						{
							cell.Interior.ThemeColor = Excel.XlThemeColor.xlThemeColorAccent5;
						}
						if (d > VNMaxEkstr)
						{
							cell.Interior.ThemeColor = Excel.XlThemeColor.xlThemeColorAccent6;
						}
						if ((d < VNMin) && (d >= VNMinEkstr))
						{
							cell.Interior.ThemeColor = Excel.XlThemeColor.xlThemeColorAccent5;
						}
						if (d < VNMinEkstr)
						{
							cell.Interior.ThemeColor = Excel.XlThemeColor.xlThemeColorAccent6;
						}

						j++;
						col++;
					}
					// With 12 values, RC[-12]:RC[-1] covers the data cells left of this cell. The
					// divisor is the sum over the count of positive cells.
					var KoefVariac = string.Format("=STDEVPA(RC[-" + Data.Data.Count() + "]:RC[-1])/(SUM(RC[-" + Data.Data.Count() + "]:RC[-1])/COUNTIF(RC[-" + Data.Data.Count() + "]:RC[-1],\">0\"))");

					Excel.Range koefVarCell = worksheet.Cells[i, col];
					koefVarCell.FormulaR1C1 = KoefVariac;
					koefVarCell.Style = "Percent";

					// Invariant culture keeps a decimal point in the formula text regardless of
					// locale.
					var KoefA = Settings.Default.XXX.ToString(System.Globalization.CultureInfo.InvariantCulture);
					var KoefB = Settings.Default.X.ToString(System.Globalization.CultureInfo.InvariantCulture);
					var KoefC = Settings.Default.Y.ToString(System.Globalization.CultureInfo.InvariantCulture);
					var KoefD = Settings.Default.Z.ToString(System.Globalization.CultureInfo.InvariantCulture);

					// Thresholds are percentages compared against the CV to its left; e.g. if XXX
					// were 10, a CV of 8% yields XX; above Z yields ZZ.
					var XYZFormula = string.Format(@"=IF(RC[-1]<=" + KoefA + @"/100,""XX"",IF(RC[-1]<=" + KoefB + @"/100,""X"",IF(RC[-1]<=" + KoefC + @"/100,""Y"",IF(RC[-1]<=" + KoefD + @"/100,""Z"",""ZZ""))))");

					Excel.Range xyzCell = worksheet.Cells[i, col + 1];
					xyzCell.FormulaR1C1 = XYZFormula;

					// Headers go one row above the first data row, and only if the first entry had
					// more than two values, since i has moved on otherwise.
					if (i == row && (row - 1) > 0)
					{
						long lastHeaderCol = col + 1;
						worksheet.Cells[i - 1, col] = Resources.KoefVar;
						worksheet.Cells[i - 1, col + 1] = "XYZ";
						if (ABC1 == 1)
						{
							lastHeaderCol = lastHeaderCol + 2;
							worksheet.Cells[i - 1, col + 2] = Resources.ABC;
							worksheet.Cells[i - 1, col + 3] = Resources.ABCXYZ;
						}
						if (bDola)
						{
							lastHeaderCol++;
							worksheet.Cells[i - 1, lastHeaderCol] = Resources.Dola;
						}

						// The AutoFilter spans from the CV header to the last header written,
						// which depends on ABC1 and bDola.
						var tmpRange = worksheet.Range[worksheet.Cells[i - 1, col], worksheet.Cells[i - 1, lastHeaderCol]];
						tmpRange.AutoFilter();
					}
					i++;
				}
				else
				{
					i++;
					continue;
				}
			}

			// The range covers the CV column, LastColumn+1, for every row from row to the last row
			// visited.
			Excel.Worksheet sheet = Application.ActiveSheet;
			Excel.Range rangeAll = sheet.Range[sheet.Cells[row, LastColumn + 1], sheet.Cells[i - 1, LastColumn + 1]];
			rangeAll.FormatConditions.AddColorScale(3);


			// The new scale is added last; moving it to first priority makes it
			// FormatConditions[1] for the settings below.
			rangeAll.FormatConditions[rangeAll.FormatConditions.Count].SetFirstPriority();
			rangeAll.FormatConditions[1].ColorScaleCriteria[1].Type = Excel.XlConditionValueTypes.xlConditionValueLowestValue;
			rangeAll.FormatConditions[1].ColorScaleCriteria[1].FormatColor.ThemeColor = Excel.XlThemeColor.xlThemeColorLight2;
			rangeAll.FormatConditions[1].ColorScaleCriteria[1].FormatColor.TintAndShade = 0.399975585192419;

			rangeAll.FormatConditions[1].ColorScaleCriteria[2].Type = Excel.XlConditionValueTypes.xlConditionValuePercentile;
			rangeAll.FormatConditions[1].ColorScaleCriteria[2].Value = 50;
			rangeAll.FormatConditions[1].ColorScaleCriteria[2].FormatColor.ThemeColor = Excel.XlThemeColor.xlThemeColorAccent3;
			rangeAll.FormatConditions[1].ColorScaleCriteria[2].FormatColor.TintAndShade = 0.799981688894314;

			rangeAll.FormatConditions[1].ColorScaleCriteria[3].Type = Excel.XlConditionValueTypes.xlConditionValueHighestValue;
			rangeAll.FormatConditions[1].ColorScaleCriteria[3].FormatColor.ThemeColor = Excel.XlThemeColor.xlThemeColorAccent6;
			rangeAll.FormatConditions[1].ColorScaleCriteria[3].FormatColor.TintAndShade = -0.249977111117893;


			// With ABC1 set, ABC lands at LastCol+3 and ABC+XYZ at LastCol+4; Dola then takes the
			// next column, matching the header layout.
			long col2 = LastCol + 2;

			if (ABC1 == 1)
			{
				EAbcResult[] abcResults = Abc(DataLists);
				Excel.Worksheet worksheet = Application.Workbooks[StWBName].Worksheets[StartSheet];
				col2++;
				for (int j = 0; j < abcResults.Count(); j++)
				{
					worksheet.Cells[StartR + j, col2].Value = abcResults[j].ToString();
					// Joins the ABC letter with the cell two columns left, where the header row
					// places XYZ, e.g. "A" and "X" give "AX".
					string abcXyzFormula = string.Format(@"=RC[-1]&RC[-2]");
					Excel.Range abcXyzCell = worksheet.Cells[StartR + j, col2 + 1];
					abcXyzCell.FormulaR1C1 = abcXyzFormula;
				}
				col2++;
			}

			if (bDola)
			{
				col2++;
				DolaToList(Dola(SumParam(DataLists)), StartR, col2, StWBName, StartSheet);
			}
		}
	}
}
