#pragma warning disable 1591

namespace F4_PRO
{
    using System;
    using Excel = Microsoft.Office.Interop.Excel;
    using Office = Microsoft.Office.Core;
    using System.Collections.Generic;
    using System.Linq;
    using System.Drawing;
    using System.Windows.Forms;

    using Microsoft.Office.Tools.Excel;
    using Microsoft.CSharp.RuntimeBinder;

    public partial class ThisAddIn
    {
        /// <summary>
        /// Deletes each sheet in the active workbook whose name equals SheetName exactly, using
        /// case-sensitive comparison, and does nothing if none match.
        /// </summary>
        private void DellSameSheet(string SheetName)
        {
            Excel.Workbook ThisWorkbook = Application.ActiveWorkbook;
            foreach (Excel.Worksheet WorkSheetElement in ThisWorkbook.Worksheets)
            {
                if (WorkSheetElement.Name == SheetName)
                {
                    // Alerts are switched off so that Excel's delete-confirmation prompt does not
                    // stop the loop, and they are switched back on straight after each deletion.
                    Application.DisplayAlerts = false;
                    WorkSheetElement.Delete();
                    Application.DisplayAlerts = true;
                }
            }
        }
        /// <summary>
        /// Copies every cell of the active sheet into a new workbook's first sheet and selects the
        /// same cell address there as was active in the source.
        /// </summary>
        private void ToNewBook()
        {
            Excel.Worksheet sheetActive = (Excel.Worksheet)Application.ActiveSheet;
            Excel.Range cellCurrent = Application.ActiveCell;

            // Row and column are read before the workbook is added, because adding it changes
            // which cell is active.
            int row = cellCurrent.Row;
            int column = cellCurrent.Column;

            Application.Cells.Copy(Type.Missing);
            Application.Workbooks.Add(Type.Missing);
            // After Workbooks.Add the new workbook is active, so the 1-based Sheets[1] refers to
            // its first sheet and not to the source workbook's.
            Excel.Worksheet firstSheet = (Excel.Worksheet)Application.Sheets[1];
            firstSheet.Paste();
            firstSheet.Cells[row, column].Select();
        }
        /// <summary>
        /// Returns Data itself, not a copy, when OkrugParam equals StBezOkrug. Otherwise it maps
        /// the parameter to an integer passed to TochnostHelper.RoundToIncrement and builds a new
        /// list of the same length.
        /// </summary>
        private List<double> Okruglenie(List<double> Data, string OkrugParam)
        {
            List<double> TData = new List<double>();
            if (OkrugParam != F4_PRO.Properties.Resources.StBezOkrug)
            {
                int OkrugVal;
                if (OkrugParam == F4_PRO.Properties.Resources.Okrug1)
                {
                    // The Okrug1 to Okrug9 texts map to 2, 1, 0 and then down to -6, one step per
                    // resource. For example, Okrug3 gives 0 and Okrug6 gives -3.
                    OkrugVal = 2;
                }
                else if (OkrugParam == F4_PRO.Properties.Resources.Okrug2)
                {
                    OkrugVal = 1;
                }
                else if (OkrugParam == F4_PRO.Properties.Resources.Okrug3)
                {
                    OkrugVal = 0;
                }
                else if (OkrugParam == F4_PRO.Properties.Resources.Okrug4)
                {
                    OkrugVal = -1;
                }
                else if (OkrugParam == F4_PRO.Properties.Resources.Okrug5)
                {
                    OkrugVal = -2;
                }
                else if (OkrugParam == F4_PRO.Properties.Resources.Okrug6)
                {
                    OkrugVal = -3;
                }
                else if (OkrugParam == F4_PRO.Properties.Resources.Okrug7)
                {
                    OkrugVal = -4;
                }
                else if (OkrugParam == F4_PRO.Properties.Resources.Okrug8)
                {
                    OkrugVal = -5;
                }
                else if (OkrugParam == F4_PRO.Properties.Resources.Okrug9)
                {
                    OkrugVal = -6;
                }
                else
                {
                    // A string that matches none of the known texts falls back to 4.
                    OkrugVal = 4;
                }
                foreach (double Item in Data)
                {
                    // Zero items are added as 0 without calling the rounding helper.
                    if (Item == 0)
                    {
                        TData.Add(0);
                    }
                    else
                    {
                        TData.Add(TochnostHelper.RoundToIncrement(Item, OkrugVal));
                    }
                }
                return TData;
            }
            else
            {
                return Data;
            }
        }
        /// <summary>
        /// Copies every cell of the active sheet onto a new worksheet in the same workbook.
        /// Worksheets.Add with all defaults inserts the sheet before the active one and activates
        /// it, so ActiveSheet at the next step is the new sheet.
        /// </summary>
        private void ToNewListData()
        {
            Excel.Range range = Application.Cells;
            range.Copy(Type.Missing);
            Application.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            Excel.Worksheet tempSheet = Application.ActiveSheet;
            tempSheet.Paste(Type.Missing, Type.Missing);
        }
        /// <summary>
        /// Runs Forecast4AC with the same two arguments only while the license subscription is
        /// active. Otherwise it shows the license form modally and runs no forecast.
        /// </summary>
        public void Forecast(int ChtoVivodim, int ColRadov)
        {
            if (LicenseChecker.Instance.SubscribtionActive)
            {
                Forecast4AC(ChtoVivodim, ColRadov);
            }
            else
            {
                LicForm f = new LicForm();
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Builds the user-facing name of a model from its short code and parameters. Integer
        /// parameters are appended with string concatenation. For example, "H" with Param1 3 and
        /// Param2 2 yields Resources.H + "3" + Resources.H2 + "2". An unknown code yields Nomodel.
        /// </summary>
        private string ModelName(string Model, int Param1, int Param2, int Param3, int Param4)
        {
            string NameModelView;
            if (Model == "MA")
            {
                NameModelView = F4_PRO.Properties.Resources.MA + Param1;
            }
            else if (Model == "MA2")
            {
                NameModelView = F4_PRO.Properties.Resources.MA2 + Param1;
            }
            else if (Model == "Med")
            {
                NameModelView = F4_PRO.Properties.Resources.Med + Param1;
            }
            else if (Model == "B")
            {
                // B is the only simple model whose parameter is separated from the name by a
                // space.
                NameModelView = F4_PRO.Properties.Resources.B + " " + Param1;
            }
            else if (Model == "TR")
            {
                NameModelView = F4_PRO.Properties.Resources.TR;
                // For the trend names, Param1 == 1 selects TRParam11 and any other value selects
                // TRParam12. Param2 chooses between TRParam21 and TRParam22 in the same way.
                if (Param1 == 1)
                {
                    NameModelView += F4_PRO.Properties.Resources.TRParam11;
                }
                else
                {
                    NameModelView += F4_PRO.Properties.Resources.TRParam12;
                }
                if (Param2 == 1)
                {
                    NameModelView += F4_PRO.Properties.Resources.TRParam21;
                }
                else
                {
                    NameModelView += F4_PRO.Properties.Resources.TRParam22;
                }
            }
            else if (Model == "E")
            {
                NameModelView = F4_PRO.Properties.Resources.E + Param1;
            }
            else if (Model == "H")
            {
                NameModelView = F4_PRO.Properties.Resources.H + Param1 + F4_PRO.Properties.Resources.H2 + Param2;
            }
            else if (Model == "MAS")
            {
                NameModelView = F4_PRO.Properties.Resources.MAS + Param2;
                // In the seasonal variants, Param3 1 appends Multiplic, Param3 3 appends " - " and
                // the LA model name, and any other value appends Aditiv.
                if (Param3 == 1)
                {
                    NameModelView += F4_PRO.Properties.Resources.Multiplic;
                }
                else if (Param3 == 3)
                {
                    NameModelView += " - " + F4_PRO.Properties.Resources.ModelLA;
                }
                else
                {
                    NameModelView += F4_PRO.Properties.Resources.Aditiv;
                }
            }
            else if (Model == "MA2S")
            {
                NameModelView = F4_PRO.Properties.Resources.MA2S + Param2;
                if (Param3 == 1)
                {
                    NameModelView += F4_PRO.Properties.Resources.Multiplic;
                }
                else if (Param3 == 3)
                {
                    NameModelView += " - " + F4_PRO.Properties.Resources.ModelLA;
                }
                else
                {
                    NameModelView += F4_PRO.Properties.Resources.Aditiv;
                }
            }
            else if (Model == "MedS")
            {
                NameModelView = F4_PRO.Properties.Resources.MedS + Param2;
                if (Param3 == 1)
                {
                    NameModelView += F4_PRO.Properties.Resources.Multiplic;
                }
                else if (Param3 == 3)
                {
                    NameModelView += " - " + F4_PRO.Properties.Resources.ModelLA;
                }
                else
                {
                    NameModelView += F4_PRO.Properties.Resources.Aditiv;
                }
            }
            else if (Model == "TRS")
            {
                NameModelView = F4_PRO.Properties.Resources.TRS;
                if (Param1 == 1)
                {
                    NameModelView += F4_PRO.Properties.Resources.TRParam11;
                }
                else
                {
                    NameModelView += F4_PRO.Properties.Resources.TRParam12;
                }
                if (Param2 == 1)
                {
                    NameModelView += F4_PRO.Properties.Resources.TRParam21;
                }
                else
                {
                    NameModelView += F4_PRO.Properties.Resources.TRParam22;
                }
                if (Param3 == 1)
                {
                    NameModelView += F4_PRO.Properties.Resources.Multiplic;
                }
                else if (Param3 == 3)
                {
                    NameModelView += " - " + F4_PRO.Properties.Resources.ModelLA;
                }
                else
                {
                    NameModelView += F4_PRO.Properties.Resources.Aditiv;
                }
            }
            else if (Model == "HV")
            {
                // HV is the only code that reads Param4, and it gives only two outcomes: 1 appends
                // Multiplic and any other value appends Aditiv.
                NameModelView = F4_PRO.Properties.Resources.HV + Param1 + F4_PRO.Properties.Resources.H2 + Param2 + F4_PRO.Properties.Resources.HVS + Param3;
                if (Param4 == 1)
                {
                    NameModelView += F4_PRO.Properties.Resources.Multiplic;
                }
                else
                {
                    NameModelView += F4_PRO.Properties.Resources.Aditiv;
                }
            }
            else if (Model == "LA")
            {
                NameModelView = F4_PRO.Properties.Resources.ModelLA + Param1;
            }
            else if (Model == "MP")
            {
                NameModelView = F4_PRO.Properties.Resources.ModelMP;
            }
            else
            {
                NameModelView = F4_PRO.Properties.Resources.Nomodel;
            }
            return NameModelView;
        }
        /// <summary>
        /// Produces the formula text shown for a model. Every branch, including the fallback,
        /// assigns FormulaModel, so the initial " =" is never returned.
        /// </summary>
        private string ModelFormula(List<double> Koef, string Model, int Param1, int Param2, int Param3, int Param4)
        {
            string FormulaModel = " =";
            if (Model == "MA")
            {
                // The moving-average and median codes return a bare parameter number. MA and Med
                // use Param1, while MA2 and the seasonal MAS, MA2S and MedS use Param2.
                FormulaModel = Param1.ToString();
            }

            else if (Model == "MA2")
            {
                FormulaModel = Param2.ToString();
            }
            else if (Model == "Med")
            {
                FormulaModel = Param1.ToString();
            }

            else if (Model == "B")
            {
                FormulaModel = Param1.ToString();
            }
            else if (Model == "TR")
            {
                if (Param1 == 1)
                {
                    // For the trend codes, Koef[0] is used as the multiplier and Koef[1] as the
                    // constant, so Koef must hold at least two values. Koef [2.5, 10] with Param1
                    // 1 gives "2.5*X+10"; any other Param1 gives "2.5*LN(X)+10". Doubles are
                    // written with the current culture's decimal separator.
                    FormulaModel = Koef[0] + "*X+" + Koef[1];
                }
                else
                {
                    FormulaModel = Koef[0] + "*LN(X)+" + Koef[1];
                }
            }
            else if (Model == "E")
            {
                FormulaModel = F4_PRO.Properties.Resources.E + Param1;
            }
            else if (Model == "H")
            {
                FormulaModel = F4_PRO.Properties.Resources.H + Param1 + F4_PRO.Properties.Resources.H2 + Param2;
            }
            else if (Model == "MAS")
            {
                FormulaModel = Param2.ToString();
            }
            else if (Model == "MA2S")
            {
                FormulaModel = Param2.ToString();
            }
            else if (Model == "MedS")
            {
                FormulaModel = Param2.ToString();
            }
            else if (Model == "TRS")
            {
                if (Param1 == 1)
                {
                    FormulaModel = Koef[0] + "*X+" + Koef[1];
                }
                else
                {
                    FormulaModel = Koef[0] + "*LN(X)+" + Koef[1];
                }
            }
            else if (Model == "HV")
            {
                FormulaModel = F4_PRO.Properties.Resources.HV + Param1 + F4_PRO.Properties.Resources.H2 + Param2 + F4_PRO.Properties.Resources.HVS + Param3;
            }
            else if (Model == "LA")
            {
                FormulaModel = F4_PRO.Properties.Resources.ModelLA + Param1;
            }
            else if (Model == "MP")
            {
                // MP and unknown codes both yield "1".
                FormulaModel = "1";
            }
            else
            {
                FormulaModel = "1";
            }
            return FormulaModel;
        }
        /// <summary>
        /// Turns a localized model name back into its short code. Only the seasonal trend and
        /// moving-average names, B, LA and MP are recognised. Any other string, including null,
        /// maps to "HV".
        /// </summary>
        private string DefModelName(string Model)
        {
            if (Model == F4_PRO.Properties.Resources.MOdelTrendSes)
            {
                return "TRS";
            }
            else if (Model == F4_PRO.Properties.Resources.ModelMASes)
            {
                return "MAS";
            }
            else if (Model == F4_PRO.Properties.Resources.ModelMA2Ses)
            {
                return "MA2S";
            }
            else if (Model == F4_PRO.Properties.Resources.ModelMedSes)
            {
                return "MedS";
            }
            else if (Model == F4_PRO.Properties.Resources.B)
            {
                return "B";
            }
            else if (Model == F4_PRO.Properties.Resources.ModelLA)
            {
                return "LA";
            }
            else if (Model == F4_PRO.Properties.Resources.ModelMP)
            {
                return "MP";
            }
            else
            {
                return "HV";
            }
        }
        /// <summary>
        /// Runs a boxplot outlier pass over each series in DataLists, writing to consecutive rows
        /// of StartSheet from row onward. Each series is laid out so that its last value sits in
        /// LastColumn. Out-of-fence cells are coloured. Values beyond the Verh/Niz thresholds are
        /// replaced with a forecast when bSglag allows it and the outlier does not repeat
        /// seasonally. The replaced cell keeps its old text in a cell comment. ListNum.Data is
        /// changed in place.
        /// </summary>
        private void PodgotovkaBoxplotsRaschet(List<DataNew> DataLists, string StWBName, string StartSheet, long row, long column, long LastColumn, bool bSglag, int InXP,
           double Sigma, string ModelDefault, bool NolSglag, double DefErrModel, double Verh, double Niz, bool bCorrelClear, bool bVarFormula)
        {
            long RowSelected = row;
            Excel.Worksheet ActWorksheet = Application.Workbooks[StWBName].Worksheets[StartSheet];
            Excel.Range Coment;

           
            FunctionsForecast FF = new FunctionsForecast();
            SettingsExtractor SE = new SettingsExtractor();
            // Calculation settings are read once and used for every series. rBPeriod chooses
            // whether the test slice is cut by the integer count or by the double value.
            SE.ExtractCalculation();
            double cBValidPeriod = SE.CBValidPeriod;
            int tBValidPeriodCount = SE.tBValidPeriodCount;
	            bool rBPeriod = SE.rBPeriod;
            // The original InXP argument is kept, so that a value of 0 means the period is
            // recomputed for every series rather than reused from the first one.
            int InXPSetting = InXP;

            foreach (DataNew ListNum in DataLists)
            {
                double Sum;

                if (rBPeriod)
                {
                    SlicedTestData TestNZ = SlicedTestData.Slice(ListNum.Data, tBValidPeriodCount);
                    Sum = TestNZ.TestData.Sum();
                }                
                else
                {
                    SlicedTestData TestNZ = SlicedTestData.Slice(ListNum.Data, cBValidPeriod);
		            Sum = TestNZ.TestData.Sum();
	            }
	            // With InXP 0 the period comes from AvtoInXPSes on the current series.
	            if (InXPSetting == 0)
                {
                    InXP = FF.AvtoInXPSes(ListNum.Data);
                }
                List<double> ErrorValues = new List<double>();
                List<double> ErrorAIC = new List<double>();
                List<double> X = new List<double>();
                List<double> LowerInnerLine = new List<double>();
                List<double> LowerOuterLine = new List<double>();
                List<double> ArrayThirdQ = new List<double>();
                List<double> UpperInnerLine = new List<double>();
                List<double> UpperOuterLine = new List<double>();
                // Series with five or fewer points, or whose test slice sums to zero, are left
                // untouched. RowSelected still advances for them, so sheet rows stay aligned with
                // the order of DataLists.
                if (ListNum.Data.Count > 5 && Sum != 0)
                {
                    double Median = FF.GetMedian(ListNum.Data.ToList());
                    double FirstQuartile = FF.FirstQuartile(ListNum.Data.ToList());
                    double ThirdQuartile = FF.thirdQuartile(ListNum.Data.ToList());
                    // RangeQ is the interquartile range. For example, Q1 10 and Q3 20 give RangeQ
                    // 10, inner fences -5 and 35, and outer fences -20 and 50. With Verh 2,
                    // VerxGran is 40.
                    double RangeQ = ThirdQuartile - FirstQuartile;
                    double Increment15N = RangeQ * 1.5;
                    double Increment3N = RangeQ * 3;
                    double VerxGran = ThirdQuartile + (RangeQ * Verh);
                    double NizGran = FirstQuartile - (RangeQ * Niz);
                    double MinQuartile = FF.MinQuartile(ListNum.Data, FirstQuartile, Increment15N);
                    double MaxQuartile = FF.MaxQuartile(ListNum.Data, ThirdQuartile, Increment15N);
                    double upperInner = ThirdQuartile + Increment15N;
                    double upperOuter = ThirdQuartile + Increment3N;
                    double lowerInner = FirstQuartile - Increment15N;
                    double lowerOuter = FirstQuartile - Increment3N;
                    // Each fence line holds the same value three times.
                    for (int r = 0; r < 3; r++)
                    {
                        UpperInnerLine.Add(upperInner);
                        UpperOuterLine.Add(upperOuter);                  
                        LowerInnerLine.Add(lowerInner);
                        LowerOuterLine.Add(lowerOuter);
                    }
                    // m starts so that the last of Count values lands in LastColumn. For example,
                    // LastColumn 20 and 12 values start at column 9 and fill columns 9 to 20.
                    long m = LastColumn - ListNum.Data.Count + 1;
                    List<double> ForecastClass = new List<double>();
                    for (int j = 0; j < ListNum.Data.Count; j++)
                    {
                        double Values = ListNum.Data[j];
                        X.Add(0.5);
                        bool Vivod = false;
                        bool Color = false;
                        Coment = ActWorksheet.Cells[RowSelected, m];
                        // Fence colouring: values between the inner and outer fence on either side
                        // get Accent5, and values beyond an outer fence get Accent6. A later step
                        // may overwrite these colours.
                        if (Values > upperInner && Values <= upperOuter)
                        {
                            Coment.Interior.ThemeColor = Excel.XlThemeColor.xlThemeColorAccent5;
                        }
                        if (Values > upperOuter)
                        {
                            Coment.Interior.ThemeColor = Excel.XlThemeColor.xlThemeColorAccent6;
                        }
                        if (Values < lowerInner && Values >= lowerOuter)
                        {
	                            Coment.Interior.ThemeColor = Excel.XlThemeColor.xlThemeColorAccent5;
                        }
                        if (Values < lowerOuter)
                        {
                            Coment.Interior.ThemeColor = Excel.XlThemeColor.xlThemeColorAccent6;
                        }

                        // Vivod becomes true only when bSglag is set. Color can become true
                        // without it.
                        if (Values < NizGran)
                        {
                            if (bSglag == true)
                            {
                                Vivod = true;
                            }
                            // Points at the same seasonal position, stepping by InXP forward and
                            // backward, are checked against the same threshold. If any of them
                            // also breaches it, the outlier is treated as recurring: it is not
                            // replaced and is only annotated.
                            for (int j1 = j + InXP; j1 < ListNum.Data.Count; j1 += InXP)
                            {
                                if (ListNum.Data[j1] < NizGran)
                                {
                                    Vivod = false;
                                    Color = true;
                                }
                            }
                            for (int j2 = j - InXP; j2 >= 0; j2 -= InXP)
                            {
                                if (ListNum.Data[j2] < NizGran)
                                {
                                    Vivod = false;
                                    Color = true;
                                }
                            }
                            if (Vivod)
                            {
                                Coment.Interior.ThemeColor = Excel.XlThemeColor.xlThemeColorAccent6;
                            }
                        }
                        // The upper threshold repeats the lower-side logic. In the example above,
                        // 45 is first coloured Accent5, then exceeds 40; it becomes Accent6 and is
                        // replaced only if no value InXP steps away also exceeds 40.
                        if (Values > VerxGran)
                        {
                            if (bSglag == true)
                            {
                                Vivod = true;
                            }
                            for (int j1 = j + InXP; j1 < ListNum.Data.Count; j1 += InXP)
                            {
                                if (ListNum.Data[j1] > VerxGran)
                                {
                                    Vivod = false;
                                    Color = true;
                                }
                            }
                            for (int j2 = j - InXP; j2 >= 0; j2 -= InXP)
                            {
                                if (ListNum.Data[j2] > VerxGran)
                                {
                                    Vivod = false;
                                    Color = true;
                                }
                            }
                            if (Vivod)
                            {
                                Coment.Interior.ThemeColor = Excel.XlThemeColor.xlThemeColorAccent6;
                            }
                        }
                        ///Проверка нулевых значений
                        if (NolSglag && Values == 0)
                        {
                            // When NolSglag is set, zeros are coloured Accent5 and go through the
                            // same recurrence check against other zeros.
                            Coment.Interior.ThemeColor = Excel.XlThemeColor.xlThemeColorAccent5;
                            if (bSglag == true)
                            {
                                Vivod = true;
                            }
                            for (int j1 = j + InXP; j1 < ListNum.Data.Count; j1 += InXP)
                            {
                                if (ListNum.Data[j1] == 0)
                                {
                                    Vivod = false;
                                    Color = true;
                                }
                            }
                            for (int j2 = j - InXP; j2 >= 0; j2 -= InXP)
                            {
                                if (ListNum.Data[j2] == 0)
                                {
                                    Vivod = false;
                                    Color = true;
                                }
                            }
                        }
                        // ForecastClass holds the values already processed, with earlier
                        // replacements included, so each replacement is a one-step forecast from
                        // the cleaned history. Forecast[0] is written to the cell, the series and
                        // the running history.
                        if (Vivod && ForecastClass.Count > 0)
                        {
                            string ComentText = ((string)Coment.Text);
                            ForecastResults ForecastSes;
                            ForecastSes = FF.NovoForecastAvtoForCleanData(ForecastClass, 1, InXP, Sigma, ModelDefault, DefErrModel, bCorrelClear, ModelException(), F4_PRO.Properties.Settings.Default.cBDefaultModel);
                            Coment.Value = ForecastSes.Forecast[0];
                            ListNum.Data[j] = ForecastSes.Forecast[0];
                            Values = ForecastSes.Forecast[0];
                            // The cell's old text is kept in its comment. If a comment already
                            // exists, the new text is placed first, followed by a newline and the
                            // old comment text, and the comment is recreated.
                            if (Coment.Comment == null)
                            {
                                Coment.AddComment();
                                Coment.Comment.Text(ComentText);

                            }
                            else
                            {
                                ComentText = ComentText + '\n' + (Coment.Comment.Text());
                                Coment.Comment.Delete();
                                Coment.AddComment();
                                Coment.Comment.Text(ComentText);
                            }
                        }
                        else if (Vivod && ForecastClass.Count == 0)
                        {
                            string ComentText = ((string)Coment.Text);
                            Coment.Value = ListNum.Data[j + 1];
                            ListNum.Data[j] = ListNum.Data[j + 1];
                            Values = ListNum.Data[j + 1];
                            if (Coment.Comment == null)
                            {
                                Coment.AddComment();
                                Coment.Comment.Text(ComentText);

                            }
                            else
                            {
                                ComentText = ComentText + '\n' + (Coment.Comment.Text());
                                Coment.Comment.Delete();
                                Coment.AddComment();
                                Coment.Comment.Text(ComentText);
                            }
                        }
                        else if (Color == true)
                        {
                            string ComentText = F4_PRO.Properties.Resources.CicklVibros;
                            if (Coment.Comment == null)
                            {
                                Coment.AddComment();
                                Coment.Comment.Text(ComentText);
                            }
                            else
                            {
                                ComentText = ComentText + '\n' + (Coment.Comment.Text());
                                Coment.Comment.Delete();
                                Coment.AddComment();
                                Coment.Comment.Text(ComentText);
                            }

                        }
                        Color = false;
                        // The value added here is the replacement when one was made, so later
                        // forecasts never see the original outlier.
                        ForecastClass.Add(Values);
                        m += 1;
                        // Whenever the column number reaches a multiple of 100, screen updating is
                        // toggled and left on.
                        if (m % 100 == 0)
                        {
                            Application.ScreenUpdating = true;
                            Application.ScreenUpdating = false;
                            Application.ScreenUpdating = true;
                        }
                    }
                    // In column LastColumn + 1 it writes an R1C1 formula: the STDEVPA of the four
                    // cells to its left divided by their sum over the count of positive cells
                    // among them. The result is formatted as a percentage.
                    if (bVarFormula)
                    {
                        string Formula;
                        ///Вариация
                        Formula = string.Format("=STDEVPA(RC[-4]:RC[-1])/(SUM(RC[-4]:RC[-1])/COUNTIF(RC[-4]:RC[-1],\">0\"))");
                        Excel.Range varCell = ActWorksheet.Cells[RowSelected, m];
                        varCell.FormulaR1C1 = Formula;
                        varCell.Style = "Percent";
                        // The explanatory KoefVar comment is added only on the starting row, and
                        // only if that row was processed.
                        if (RowSelected == row) {
                            varCell.AddComment();
                            varCell.Comment.Text(F4_PRO.Properties.Resources.KoefVar);
                        }
                    }
                    RowSelected += 1;
                    // The status bar shows the number of the next row to be handled.
                    Application.StatusBar = F4_PRO.Properties.Resources.StatusPreparetion + RowSelected;
                }
                else
                {
                    RowSelected += 1;
                }
            }
            if (bVarFormula)
            {
                // Podsvetka is applied to the variation column from the starting row to the row
                // after the last one handled.
                Podsvetka(ActWorksheet, row, LastColumn + 1, RowSelected, LastColumn + 1);
            }
        }

        /// <summary>
        /// Fits a fourth-degree polynomial to Data against positions 1 to n and returns the fitted
        /// value at each position. The list therefore has the same length as Data.
        /// </summary>
        public List<double> GetPolinom(List<double> Data)
        {
            List<double> Predictions = new List<double>();
            List<double> Koefs = new List<double>();
            List<List<double>> HighOrder = new List<List<double>>()
        {
            Enumerable.Range(1, Data.Count).Select(i => (double) i).ToList()
        };
            List<double> Range = HighOrder[0];
            // HighOrder ends up with four rows holding i, i², i³ and i⁴, which become the four
            // rows of XMatrix, one row per explanatory variable.
            HighOrder.Add(Range.Select(i => Math.Pow(i, 2)).ToList());
            HighOrder.Add(Range.Select(i => Math.Pow(i, 3)).ToList());
            HighOrder.Add(Range.Select(i => Math.Pow(i, 4)).ToList());
            double[,] XMatrix = new double[HighOrder.Count, HighOrder[0].Count];
            for (int h = 0; h < HighOrder.Count; h++)
            {
                for (int w = 0; w < HighOrder[h].Count; w++)
                {
                    if (HighOrder[h].Count != HighOrder[0].Count)
                    {
                        throw new InvalidOperationException("The list cannot contain elements (lists) of different sizes.");
                    }
                    XMatrix[h, w] = HighOrder[h][w];
                }
            }
            // LINEST is called with the constant included and without extra statistics, so it
            // returns five values: the coefficients in reverse order of the x rows (i⁴ first)
            // followed by the intercept.
            dynamic T = Application.WorksheetFunction.LinEst(Data.ToArray(), XMatrix, true, false);
            Array Test = T;
            // Enumerating the returned COM array visits every element, so Koefs receives the
            // values in LINEST's order. That order is why Koefs[0] multiplies i⁴ and Koefs[4] is
            // the constant.
            foreach (double u in Test)
            {
                Koefs.Add(u);
            }
            for (int i = 1; i <= Data.Count; i++)
                Predictions.Add(Koefs[0] * Math.Pow(i, 4) + Koefs[1] * Math.Pow(i, 3) + Koefs[2] * Math.Pow(i, 2) + Koefs[3] * i + Koefs[4]);
            return Predictions;
        }
        /// <summary>
        /// Builds seasonal results for every series in order. Each result, together with the series
        /// and its two parameters, is passed to AddNewSes along with the list so far, and the list
        /// it returns replaces SesList.
        /// </summary>
        private static List<SesData> SesonsForecastMain(List<DataNew> DataLists, int Fper, int InXP)
        {
            List<SesData> SesList = new List<SesData>();
            foreach (DataNew ListNum in DataLists)
            {
                SesList = AddNewSes(SesList, SesonsForecast(ListNum.Data, Fper, InXP), ListNum.Data, ListNum.param1, ListNum.param2);

            }
            return SesList;
        }
        /// <summary>
        /// Picks the season length for one series. A nonzero sum with at least InXP points uses
        /// InXP. A shorter series with a nonzero sum and more than one point uses its own length;
        /// for example, 8 points with InXP 12 gives period 8. Otherwise it returns Fper zeros as
        /// both lists.
        /// </summary>
        private static SesResults SesonsForecast(List<double> Data, int Fper, int InXP)
        {
            FunctionsForecast FF = new FunctionsForecast();
            if (Data.Sum() != 0 && Data.Count >= InXP)
            {
                return new SesResults(FF.SesonsForecast(Data, Fper, InXP));
            }
            else if (Data.Count < InXP && Data.Sum() != 0 && Data.Count > 1)
            {
                return new SesResults(FF.SesonsForecast(Data, Fper, Data.Count));
            }
            else
            {
                List<double> OstatkiS = new List<double>();
                // The same zero list is passed as both arguments.
                for (long i = 0; i < Fper; i++) OstatkiS.Add(0);
                return new SesResults(OstatkiS, OstatkiS, InXP);
            }
        }
        /// <summary>
        /// Runs TrendForecast on every series with the same horizon, period and Sigma. Each result
        /// goes to AddNewModel together with the series, its parameters and DataMain, and the list
        /// AddNewModel returns is kept for the next series.
        /// </summary>
        public static List<ModelsData> RascetTrendMain(List<DataNew> DataLists, int Fper, int InXP, double Sigma)
        {
            List<ModelsData> ModelList = new List<ModelsData>();          
            foreach (DataNew ListNum in DataLists)
            {
                ModelList = AddNewModel(ModelList, TrendForecast(ListNum.Data, Fper, InXP, Sigma), ListNum.Data, ListNum.param1, ListNum.param2, ListNum.DataMain);
            }
            return ModelList;
        }    
    }
}
#pragma warning restore 1591
