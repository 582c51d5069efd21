/*
 * Chooses parameters for the MedFor and MedSesMod forecasters and picks among several forecasting
 * model families by scoring each candidate against a held-out test portion of the series. MedTest,
 * MedSesTest and MedSesTest2 share one pattern: build every candidate, score each on TestData with
 * TochnostModeli2, MSE, MAD and AMAPE (or TocnostModeliSum), then run a retry loop. That loop
 * picks the best unused candidate under the current metric, refits it on the full series and
 * accepts it if a checker passes. Otherwise the pick's index is excluded and the loop tries again
 * until the candidate count is used up. BestModelNepoln and BestModelPoln1Shag apply the same loop
 * across model families, using names and parameter slots that ALLModelForecast turns back into a
 * forecast. MedSesMod builds a season-adjusted fit and forecast with error bands, and
 * NovoForecastAvtoForCleanData prepares the series before handing it to NovoForecastAvto.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace F4_PRO
{
    public partial class FunctionsForecast
    {
        /// <summary>
        /// Searches window values from 4 upward for MedFor, using a TestOtrezok share of Data as
        /// the test set, and returns MedFor's forecast of Fper periods on the full Data with the
        /// chosen window.
        /// </summary>
        public ForecastResults MedTest(List<double> Data, int Fper, int InXP, double TestOtrezok, double Sigma)
        {
            // NewData is what each candidate is fitted on; TestData is what its forecasts are
            // compared with.
            SlicedTestData testData = SlicedTestData.Slice(Data, TestOtrezok);

            List<int> Param = new List<int>();
            // The largest window is half the fitting length, but never below 4; e.g. NewDataLength
            // 30 gives 4..15 (12 candidates), while NewDataLength 8 or less leaves only the single
            // candidate 4.
            int MaxShag = 4;
            if (testData.NewDataLength > MaxShag * 2)
            {
                MaxShag = testData.NewDataLength / 2;
            }
            for (int i = 4; i <= MaxShag; i++)
            {
                Param.Add(i);
            }
            int ParamCount = Param.Count;
            // AsOrdered keeps data[i] paired with Param[i], so the position counter used later as
            // a model id refers to the same candidate in every scan.
            var data = Param.AsParallel().AsOrdered().Select(koef =>
            {
                // Forecasting TestDataLength periods from NewData gives one value for each
                // TestData point, so the metrics compare like with like; ForecastChecker is
                // evaluated with sigma 3 and is stored as a pass flag.
                ForecastResults dat = MedFor(testData.NewData, koef, testData.TestDataLength, InXP, Sigma);
                return new
                {
                    koef = koef,
                    tochAv = TochnostHelper.TochnostModeli2(testData.TestData, dat.Forecast, 0),
                    amape = TochnostHelper.AMAPE(testData.TestData, dat.Forecast),
                    mad = TochnostHelper.MAD(testData.TestData, dat.Forecast),
                    mse = TochnostHelper.MSE(testData.TestData, dat.Forecast),
                    ForecastChecker = ForecastChecker(testData.NewData, dat.Forecast, InXP, 3, testData.TestData)
                };
            }).ToArray();
            // Accurary is the running position inside each scan of data, and the current best
            // values start from data[0] whether or not data[0] itself passes the filter.
            int Accurary = 0;
            double TochAv = data[Accurary].tochAv;
            double AMAPE = data[Accurary].amape;
            double MAD = data[Accurary].mad;
            double MSE = data[Accurary].mse;
            double sigma = 3;
            int Koef = data[Accurary].koef;

            // T remembers the position of the candidate picked in the current scan; it stays 0 if
            // nothing beats the starting values.
            int T = 0;

            // UsedModel holds the positions of picks that were rejected after refitting, so later
            // scans skip them.
            HashSet<int> UsedModel = new HashSet<int>();
            // Param1 selects the metric: 1 = TochAv (higher wins), 2 = MSE, 3 = MAD, 4 = AMAPE
            // (lower wins for those three).
            int Param1 = 1;
            // test counts refits; the loop ends once it exceeds the number of candidates.
            int test = 1;
            while (true)
            {
                if (Param1 == 5) { Param1 = 1; }
                foreach (var vv in data)
                {
                    // A candidate competes only with a non-zero TochAv, an index not yet rejected,
                    // and a passing ForecastChecker from the test run.
                    if (vv.tochAv != 0 & !UsedModel.Contains(Accurary) && vv.ForecastChecker == true)
                    {

                        // Replacement needs a strict improvement, so on ties the earlier candidate
                        // (smaller window) stays; all five tracked values move together so later
                        // comparisons use the new holder.
                        if (Param1 == 2 & MSE > vv.mse) { Koef = vv.koef; MSE = vv.mse; TochAv = vv.tochAv; AMAPE = vv.amape; MAD = vv.mad; T = Accurary; } //mse
                        else if (Param1 == 3 & MAD > vv.mad) { Koef = vv.koef; MSE = vv.mse; TochAv = vv.tochAv; AMAPE = vv.amape; MAD = vv.mad; T = Accurary; } //mad
                        else if (Param1 == 1 & TochAv < vv.tochAv) { Koef = vv.koef; MSE = vv.mse; TochAv = vv.tochAv; AMAPE = vv.amape; MAD = vv.mad; T = Accurary; } //tochnost
                        else if (Param1 == 4 & AMAPE > vv.amape) { Koef = vv.koef; MSE = vv.mse; TochAv = vv.tochAv; AMAPE = vv.amape; MAD = vv.mad; T = Accurary; } //AMAPE
                    }
                    // Advances for every candidate, including filtered ones, so it always equals
                    // the candidate's index in data.
                    Accurary += 1;
                }
                // The pick is refitted on the whole series with the real horizon Fper before being
                // judged.
                var forec = MedFor(Data, Koef, Fper, InXP, Sigma);
                // Under the AMAPE metric the refit is accepted by ForecastCheckerMinus alone; the
                // other metrics use ForecastChecker against the test data.
                if (Param1 == 4)
                {
                    if (FunctionsForecast.ForecastCheckerMinus(forec.Forecast))
                    {
                        break;
                    }
                    // After a rejection, the current best values return to data[0] and the
                    // rejected index T joins UsedModel before the next scan.
                    Accurary = 0;
                    MSE = data[Accurary].mse;
                    TochAv = data[Accurary].tochAv;
                    AMAPE = data[Accurary].amape;
                    MAD = data[Accurary].mad;
                    UsedModel.Add(T);
                    Koef = data[Accurary].koef;
                    T = Accurary;
                    // Once the metric reaches 4 it stays at AMAPE for every later retry, so the
                    // metric sequence is 1, 2, 3, then 4 repeatedly.
                    Param1 = 4;
                    test++;
                    // When retries run out, Koef has just been reset to data[0].koef, so the
                    // result falls back to the first window; with one candidate, the first
                    // rejection sets test to 2 > 1 and returns window 4.
                    if (test > ParamCount) { break; }
                }
                else
                {
                    // sigma here is the fixed local value 3, not the Sigma argument.
                    if (ForecastChecker(Data, forec.Forecast, InXP, sigma, testData.TestData))
                    {
                        break;
                    }

                    Accurary = 0;
                    MSE = data[Accurary].mse;
                    TochAv = data[Accurary].tochAv;
                    AMAPE = data[Accurary].amape;
                    MAD = data[Accurary].mad;
                    UsedModel.Add(T);
                    Koef = data[Accurary].koef;
                    T = Accurary;
                    Param1++;
                    test++;
                    if (test > ParamCount) { break; }
                }
            }
            // Recomputed rather than reusing forec, so the returned forecast always matches the
            // final Koef, including the fallback case.
            return MedFor(Data, Koef, Fper, InXP, Sigma);
        }
        /// <summary>
        /// MedTest with a fixed test share of 0.3.
        /// </summary>
        public ForecastResults MedAvto(List<double> Data, int Fper, int InXP, double Sigma)
        {
            double val = 0.3;
            return MedTest(Data, Fper, InXP, val, Sigma);
        }
        /// <summary>
        /// Produces an in-sample fit Out1 and an Fper-period forecast by combining MedMod's series
        /// with per-season coefficients, plus upper and lower bands from per-season error sizes.
        /// </summary>
        public ForecastResults MedSesMod(List<double> Data, int TrendIndex, int Shag, int Fper, int InXP, int M1Ad2, double Sigma)
        {
            List<double> TrendSezon = new List<double>();
            List<double> Prog1 = new List<double>();
            List<double> TrendStation = new List<double>();
            List<double> Out1 = new List<double>();
            List<double> AllErrorDay = new List<double>();
            List<double> TrendSigmaMaxF = new List<double>();
            List<double> TrendSigmaMinF = new List<double>();
            List<double> mods = new List<double>();
            List<double> SchetchikPeriodTrend = new List<double>();
            // mods records TrendIndex, Shag and M1Ad2 in the order ALLModelForecast later expects
            // as Param1, Param2 and Param3 for "MedS".
            mods.Add(TrendIndex);
            mods.Add(Shag);
            mods.Add(M1Ad2);
            int LenData = Data.Count();
            // TrendIndex 1 derives the seasonal coefficients from SesTrendLine smoothed by SesMA;
            // any other value uses MedSes.
            if (TrendIndex == 1)
            {
                TrendSezon = SesTrendLine(Data, InXP, (AdditivityMultiplicativity)M1Ad2);//get Lin
                TrendSezon = SesMA(TrendSezon, InXP, Shag, M1Ad2);
            }
            else
            {
                TrendSezon = MedSes(Data, InXP, Shag, M1Ad2);
            }
            // TrendStation is indexed up to LenData + Fper - 1 below, so MedMod must return at
            // least that many values.
            TrendStation = MedMod(Data, Shag, Fper).ToList();
            int save = 0;
            for (int i = 0; i < Data.Count; i++)//Enumarable length data
            {
                // save is the position within the season, i mod InXP; e.g. InXP 12 and i 27 give
                // 27/12 = 2 (integer division) and 27 - 24 = 3. InXP must be positive, since zero
                // makes the division throw.
                if (i < InXP)//if(x < period)
                {
                    save = i;
                }
                else
                {
                    save = i - (InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble(i / InXP))));
                }
                // M1Ad2 1 applies the seasonal coefficient by multiplying; any other value adds
                // it.
                if (M1Ad2 == 1)
                {
                    Out1.Add(TrendStation[i] * TrendSezon[save]);
                }
                else
                {
                    Out1.Add(TrendStation[i] + TrendSezon[save]);
                }
                SchetchikPeriodTrend.Add(save);
            }
            // The error sizes are read by season position below, so GranSigma's result needs at
            // least InXP entries.
            AllErrorDay = Sigma3.GranSigma(Data, Out1, InXP, Sigma).ToList();

            int save2 = 0;
            // Forecast positions continue the index past the data, so the season position keeps
            // cycling; e.g. 30 points and InXP 12 start the forecast at position 30 - 24 = 6.
            for (int i = LenData; i < LenData + Fper; i++)
            {
                save = i - InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble(i / InXP)));
                if (M1Ad2 == 1) { Prog1.Add(TrendStation[i] * TrendSezon[save]); }
                else { Prog1.Add(TrendStation[i] + TrendSezon[save]); }
                // save2 is the index of the forecast value just added, so each band is that value
                // plus or minus the error for its season position.
                TrendSigmaMaxF.Add(Prog1[save2] + AllErrorDay[save]);
                TrendSigmaMinF.Add(Prog1[save2] - AllErrorDay[save]);
                save2++;
            }
            // The name "MedS" and the three parameters let the best-model selectors rebuild this
            // exact model through ALLModelForecast.
            return new ForecastResults(Prog1, TrendSigmaMaxF, TrendSigmaMinF, Out1, TrendStation, TrendSezon, AllErrorDay, mods, "MedS", TrendIndex, Shag, M1Ad2, 0, InXP);
        }
        /// <summary>
        /// Same search and retry loop as MedTest, but over MedSesMod settings; returns MedSesMod on
        /// the full Data with the chosen Shag, TrendIndex and M1Ad2.
        /// </summary>
        public ForecastResults MedSesTest(List<double> Data, int Fper, int InXP, double TestOtrezok, double Sigma)
        {
            SlicedTestData testData = SlicedTestData.Slice(Data, TestOtrezok);

            List<MAParam> Param = new List<MAParam>();
            int MaxShag = 4;
            if (testData.NewDataLength > MaxShag * 2)
            {
                MaxShag = testData.NewDataLength / 2;
            }
            // Each window length is paired with both trend sources and both combination modes,
            // giving 4 candidates per window; e.g. NewDataLength 20 gives windows 4..10, i.e. 28
            // candidates.
            for (int i = 4; i <= MaxShag; i++)//<данные колличество>/2
            {
                for (int itr = 1; itr <= 2; itr++)
                {
                    for (int im1ad2 = 1; im1ad2 <= 2; im1ad2++)
                    {
                        Param.Add(new MAParam { Shag = i, TrendIndex = itr, M1Ad2 = im1ad2 });
                    }
                }
            }
            int ParamCount = Param.Count;
            // Order is kept so candidate positions stay stable as ids across scans.
            var data = Param.AsParallel().AsOrdered().Select(Params =>
            {
                ForecastResults dat = MedSesMod(testData.NewData, Params.TrendIndex, Params.Shag, testData.TestDataLength, InXP, Params.M1Ad2, Sigma);
                return new
                {
                    Params = Params,
                    tochAv = TochnostHelper.TochnostModeli2(testData.TestData, dat.Forecast, 0),
                    amape = TochnostHelper.AMAPE(testData.TestData, dat.Forecast),
                    mad = TochnostHelper.MAD(testData.TestData, dat.Forecast),
                    mse = TochnostHelper.MSE(testData.TestData, dat.Forecast),
                    ForecastChecker = ForecastChecker(testData.NewData, dat.Forecast, InXP, 3, testData.TestData)
                };
            }).ToArray();
            // Starting values come from data[0], and all three parameters are tracked together so
            // the refit uses one consistent candidate.
            int Accurary = 0;
            double TochAv = data[Accurary].tochAv;
            double AMAPE = data[Accurary].amape;
            double MAD = data[Accurary].mad;
            double MSE = data[Accurary].mse;
            double sigma = 3;
            int Shags = data[Accurary].Params.Shag;
            int Itr = data[Accurary].Params.TrendIndex;
            int Im1ad2 = data[Accurary].Params.M1Ad2;

            int T = 0;

            HashSet<int> UsedModel = new HashSet<int>();
            int Param1 = 1;
            int test = 1;
            while (true)
            {
                if (Param1 == 5) { Param1 = 1; }
                foreach (var vv in data)
                {
                    // Filter and replacement rules match MedTest: non-zero accuracy, not rejected,
                    // checker passed, strict improvement on the current metric.
                    if (vv.tochAv != 0 & !UsedModel.Contains(Accurary) && vv.ForecastChecker == true)
                    {


                        if (Param1 == 2 & MSE > vv.mse) { Shags = vv.Params.Shag; Itr = vv.Params.TrendIndex; Im1ad2 = vv.Params.M1Ad2; MSE = vv.mse; TochAv = vv.tochAv; AMAPE = vv.amape; MAD = vv.mad; T = Accurary; } //mse
                        else if (Param1 == 3 & MAD > vv.mad) { Shags = vv.Params.Shag; Itr = vv.Params.TrendIndex; Im1ad2 = vv.Params.M1Ad2; MSE = vv.mse; TochAv = vv.tochAv; AMAPE = vv.amape; MAD = vv.mad; T = Accurary; } //mad
                        else if (Param1 == 1 & TochAv < vv.tochAv) { Shags = vv.Params.Shag; Itr = vv.Params.TrendIndex; Im1ad2 = vv.Params.M1Ad2; MSE = vv.mse; TochAv = vv.tochAv; AMAPE = vv.amape; MAD = vv.mad; T = Accurary; } //tochnost
                        else if (Param1 == 4 & AMAPE > vv.amape) { Shags = vv.Params.Shag; Itr = vv.Params.TrendIndex; Im1ad2 = vv.Params.M1Ad2; MSE = vv.mse; TochAv = vv.tochAv; AMAPE = vv.amape; MAD = vv.mad; T = Accurary; } //AMAPE
                    }
                    Accurary += 1;
                }
                // The parameter triple is refitted on the full series with horizon Fper.
                var forec = MedSesMod(Data, Itr, Shags, Fper, InXP, Im1ad2, Sigma);
                if (Param1 == 4)
                {
                    if (FunctionsForecast.ForecastCheckerMinus(forec.Forecast))
                    {
                        break;
                    }
                    Accurary = 0;
                    MSE = data[Accurary].mse;
                    TochAv = data[Accurary].tochAv;
                    AMAPE = data[Accurary].amape;
                    MAD = data[Accurary].mad;
                    UsedModel.Add(T);
                    Shags = data[Accurary].Params.Shag;
                    Itr = data[Accurary].Params.TrendIndex;
                    Im1ad2 = data[Accurary].Params.M1Ad2;
                    T = Accurary;
                    // As in MedTest, the metric stays at AMAPE after reaching 4; the cap is the
                    // number of candidates.
                    Param1 = 4;
                    test++;
                    if (test > ParamCount) { break; }
                }
                else
                {
                    if (ForecastChecker(Data, forec.Forecast, InXP, sigma, testData.TestData))
                    {
                        break;
                    }

                    Accurary = 0;
                    MSE = data[Accurary].mse;
                    TochAv = data[Accurary].tochAv;
                    AMAPE = data[Accurary].amape;
                    MAD = data[Accurary].mad;
                    UsedModel.Add(T);
                    Shags = data[Accurary].Params.Shag;
                    Itr = data[Accurary].Params.TrendIndex;
                    Im1ad2 = data[Accurary].Params.M1Ad2;
                    T = Accurary;
                    Param1++;
                    test++;
                    if (test > ParamCount) { break; }
                }
            }
            // On exhaustion this is data[0]'s parameters, because every rejection resets them
            // before the cap check.
            return MedSesMod(Data, Itr, Shags, Fper, InXP, Im1ad2, Sigma);
        }
        /// <summary>
        /// MedSesTest with a fixed test share of 0.25.
        /// </summary>
        public ForecastResults MedSesAvto(List<double> Data, int Fper, int InXP, double Sigma)
        {
            double val = 0.25;
            return MedSesTest(Data, Fper, InXP, val, Sigma);
        }
        /// <summary>
        /// Adds an outer layer to MedSesTest: it holds out TestOtrezok of the data, runs MedSesTest
        /// on the rest with several inner test shares, scores each resulting choice on the outer
        /// test set, and refits the winner's parameters on the full Data.
        /// </summary>
        public ForecastResults MedSesTest2(List<double> Data, int Fper, int InXP, double TestOtrezok, double Sigma)
        {
            SlicedTestData testData = SlicedTestData.Slice(Data, TestOtrezok);

            List<double> TestOtrezokAvto = new List<double>();
            // The running sum starts at 0.05 and steps by 0.1 while it stays at or below 0.25,
            // giving inner shares near 0.05, 0.15 and 0.25.
            for (double i = 0.05; i <= 0.25; i += 0.1)
            {
                TestOtrezokAvto.Add(i);
            }
            int TestOtrezokAvtoCount = TestOtrezokAvto.Count;
            // Runs sequentially, and each candidate is itself a full MedSesTest search on NewData.
            var data = TestOtrezokAvto.Select(TestOt =>
            {
                // The horizon is TestDataLength, so each chosen model's forecast lines up with the
                // outer TestData; TrendIndex, Shag and M1Ad2 are read back from the result's
                // Param1..Param3.
                ForecastResults dat = MedSesTest(testData.NewData, testData.TestDataLength, InXP, TestOt, Sigma);
                return new
                {
                    TrendIndex = dat.Param1,
                    Shag = dat.Param2,
                    M1Ad2 = dat.Param3,
                    TestOt = TestOt,
                    tochAv = TochnostHelper.TochnostModeli2(testData.TestData, dat.Forecast, 0),
                    tochS = TochnostHelper.TocnostModeliSum(testData.TestData, dat.Forecast, 0),
                    mad = TochnostHelper.MAD(testData.TestData, dat.Forecast),
                    mse = TochnostHelper.MSE(testData.TestData, dat.Forecast)
                };
            }).ToArray();
            int Accurary = 0;
            double TochAv = data[Accurary].tochAv;
            double TochAvS = data[Accurary].tochS;
            double MAD = data[Accurary].mad;
            double MSE = data[Accurary].mse;
            double TestOt = data[Accurary].TestOt;
            int Shags = data[Accurary].Shag;
            int Itr = data[Accurary].TrendIndex;
            int Im1ad2 = data[Accurary].M1Ad2;

            int T = 0;

            HashSet<int> UsedModel = new HashSet<int>();
            int Param1 = 1;
            int test = 1;
            while (true)
            {
                if (Param1 == 5) { Param1 = 1; }
                foreach (var vv in data)
                {
                    // Unlike MedSesTest, there is no ForecastChecker filter here; only a zero
                    // accuracy or a rejected index excludes a candidate.
                    if (vv.tochAv != 0 & !UsedModel.Contains(Accurary))
                    {

                        // Metric 4 here compares tochS from TocnostModeliSum, with the lower value
                        // winning, instead of AMAPE.
                        if (Param1 == 2 & MSE > vv.mse) { Itr = vv.TrendIndex; Shags = vv.Shag; Im1ad2 = vv.M1Ad2; MSE = vv.mse; TestOt = vv.TestOt; TochAv = vv.tochAv; TochAvS = vv.tochS; MAD = vv.mad; T = Accurary; } //mse
                        else if (Param1 == 3 & MAD > vv.mad) { Itr = vv.TrendIndex; Shags = vv.Shag; Im1ad2 = vv.M1Ad2; MSE = vv.mse; TestOt = vv.TestOt; TochAv = vv.tochAv; TochAvS = vv.tochS; MAD = vv.mad; T = Accurary; } //mad
                        else if (Param1 == 1 & TochAv < vv.tochAv) { Itr = vv.TrendIndex; Shags = vv.Shag; Im1ad2 = vv.M1Ad2; MSE = vv.mse; TestOt = vv.TestOt; TochAv = vv.tochAv; TochAvS = vv.tochS; MAD = vv.mad; T = Accurary; } //tochnost
                        else if (Param1 == 4 & TochAvS > vv.tochS) { Itr = vv.TrendIndex; Shags = vv.Shag; Im1ad2 = vv.M1Ad2; MSE = vv.mse; TestOt = vv.TestOt; TochAv = vv.tochAv; TochAvS = vv.tochS; MAD = vv.mad; T = Accurary; }
                    }
                    Accurary += 1;
                }
                var forec = MedSesMod(Data, Itr, Shags, Fper, InXP, Im1ad2, Sigma);
                if (Param1 == 4)
                {
                    if (FunctionsForecast.ForecastCheckerMinus(forec.Forecast))
                    {
                        break;
                    }
                    Accurary = 0;
                    MSE = data[Accurary].mse;
                    TochAv = data[Accurary].tochAv;
                    TochAvS = data[Accurary].tochS;
                    MAD = data[Accurary].mad;
                    UsedModel.Add(T);
                    Itr = data[Accurary].TrendIndex;
                    Shags = data[Accurary].Shag;
                    Im1ad2 = data[Accurary].M1Ad2;
                    T = Accurary;
                    // Unlike the other loops, the metric increments to 5 here and wraps to 1 at
                    // the top of the next pass, so metrics keep cycling 1 to 4.
                    Param1++;
                    test++;
                    // At most as many refits as there are inner test shares.
                    if (test > TestOtrezokAvtoCount) { break; }
                }
                else
                {
                    if (ForecastChecker(Data, forec.Forecast, InXP, 3, testData.TestData))
                    {
                        break;
                    }

                    Accurary = 0;
                    MSE = data[Accurary].mse;
                    TochAv = data[Accurary].tochAv;
                    TochAvS = data[Accurary].tochS;
                    MAD = data[Accurary].mad;
                    UsedModel.Add(T);
                    Itr = data[Accurary].TrendIndex;
                    Shags = data[Accurary].Shag;
                    Im1ad2 = data[Accurary].M1Ad2;
                    T = Accurary;
                    Param1++;
                    test++;
                    if (test > TestOtrezokAvtoCount) { break; }
                }
            }
            // The final model is refitted on the full Data; the winning inner test share only
            // affected which parameters were found.
            return MedSesMod(Data, Itr, Shags, Fper, InXP, Im1ad2, Sigma);
        }
        /// <summary>
        /// MedSesTest2 with an outer test share of 0.04.
        /// </summary>
        public ForecastResults MedSesAvto2(List<double> Data, int Fper, int InXP, double Sigma)
        {
            double val = 0.04;
            return MedSesTest2(Data, Fper, InXP, val, Sigma);
        }

        /// <summary>
        /// Chooses among the MA, MA2, Med, TR, E and H families, each first tuned by its own test
        /// method with share 0.3, and returns the chosen family's forecast on the full Data via
        /// ALLModelForecast.
        /// </summary>
        public ForecastResults BestModelNepoln(List<double> Data, int Fper, int InXP, double Sigma, HashSet<string> ModelException)
        {
            double TestOtrezokBestModel = 0.3;
            int ModelCount = 0;

            List<BestModelParam> prods = new List<BestModelParam>();

            // A family is skipped when its name is in ModelException; ModelCount counts the ones
            // actually run and caps the retries.
            if (!ModelException.Contains("MA"))
            {
                ForecastResults MA = MATest(Data, Fper, InXP, TestOtrezokBestModel, Sigma);
                prods = AddNewModelParams(prods, MA, Data);
                ModelCount++;
            }
            if (!ModelException.Contains("MA2"))
            {
                ForecastResults MA2 = MA2Test(Data, Fper, InXP, TestOtrezokBestModel, Sigma);
                prods = AddNewModelParams(prods, MA2, Data);
                ModelCount++;
            }
            if (!ModelException.Contains("Med"))
            {
                ForecastResults Med = MedTest(Data, Fper, InXP, TestOtrezokBestModel, Sigma);
                prods = AddNewModelParams(prods, Med, Data);
                ModelCount++;
            }
            if (!ModelException.Contains("TR"))
            {
                ForecastResults TR = TrendTest(Data, Fper, InXP, TestOtrezokBestModel, Sigma);
                prods = AddNewModelParams(prods, TR, Data);
                ModelCount++;
            }
            if (!ModelException.Contains("E"))
            {
                ForecastResults E = ExponModTest(Data, Fper, InXP, TestOtrezokBestModel, Sigma);
                prods = AddNewModelParams(prods, E, Data);
                ModelCount++;
            }
            if (!ModelException.Contains("H"))
            {
                ForecastResults H = ExponHoltTest(Data, Fper, InXP, TestOtrezokBestModel, Sigma);
                prods = AddNewModelParams(prods, H, Data);
                ModelCount++;
            }


            // prods[0] seeds the current choice, so at least one family must stay enabled; with
            // all excluded the indexer throws.
            int T = 0;

            string ModelName = prods[T].ModelName;
            int Param1 = prods[T].Param1;
            int Param2 = prods[T].Param2;
            int Param3 = prods[T].Param3;
            int Param4 = prods[T].Param4;

            double TochAv = prods[T].TochnostAv;
            double AMAPE = prods[T].AMAPE;
            double MAD = prods[T].MAD;
            double MSE = prods[T].MSE;

            int save = 0;

            HashSet<int> UsedModel = new HashSet<int>();
            // The metric starts at AMAPE and the rejection branch keeps it there, so this selector
            // ranks only by AMAPE.
            int Param = 4;
            int test = 1;
            while (true)
            {
                if (Param == 5) { Param = 1; }
                foreach (var vv in prods)
                {
                    // Here T is the scan position and save is the picked position; a candidate
                    // competes only if its own forecast passes ForecastCheckerLite with sigma 3
                    // and it has not been rejected.
                    if (ForecastCheckerLite(Data, vv.Forecast, InXP, 3) && !UsedModel.Contains(T))
                    {
                        if (Param == 2 & MSE > vv.MSE) { ModelName = vv.ModelName; Param1 = vv.Param1; Param2 = vv.Param2; Param3 = vv.Param3; Param4 = vv.Param4; MSE = vv.MSE; TochAv = vv.TochnostAv; AMAPE = vv.AMAPE; MAD = vv.MAD; save = T; } //mse
                        else if (Param == 3 & MAD > vv.MAD) { ModelName = vv.ModelName; Param1 = vv.Param1; Param2 = vv.Param2; Param3 = vv.Param3; Param4 = vv.Param4; MSE = vv.MSE; TochAv = vv.TochnostAv; AMAPE = vv.AMAPE; MAD = vv.MAD; save = T; } //mad
                        else if (Param == 1 & TochAv < vv.TochnostAv) { ModelName = vv.ModelName; Param1 = vv.Param1; Param2 = vv.Param2; Param3 = vv.Param3; Param4 = vv.Param4; MSE = vv.MSE; TochAv = vv.TochnostAv; AMAPE = vv.AMAPE; MAD = vv.MAD; save = T; } //tochnost
                        else if (Param == 4 & AMAPE > vv.AMAPE) { ModelName = vv.ModelName; Param1 = vv.Param1; Param2 = vv.Param2; Param3 = vv.Param3; Param4 = vv.Param4; MSE = vv.MSE; TochAv = vv.TochnostAv; AMAPE = vv.AMAPE; MAD = vv.MAD; save = T; } //AMAPE
                    }
                    T++;
                }
                // Rebuilds the chosen family with its stored parameters on the full Data and
                // horizon Fper.
                var forec = ALLModelForecast(Data, Fper, InXP, ModelName, Param1, Param2, Param3, Param4, Sigma);
                if (Param == 4)
                {
                    // Acceptance uses ForecastCheckerMinus because the metric is always 4 here.
                    if (ForecastCheckerMinus(forec.Forecast))
                    {
                        break;
                    }
                    T = 0;
                    TochAv = prods[T].TochnostAv;
                    AMAPE = prods[T].AMAPE;
                    MAD = prods[T].MAD;
                    MSE = prods[T].MSE;
                    UsedModel.Add(save);
                    ModelName = prods[T].ModelName;
                    Param1 = prods[T].Param1;
                    Param2 = prods[T].Param2;
                    Param3 = prods[T].Param3;
                    Param4 = prods[T].Param4;
                    save = T;
                    Param = 4;
                    test++;
                    // On exhaustion the choice has just been reset to prods[0].
                    if (test > ModelCount) { break; }
                }
                else
                {
                    if (ForecastCheckerLite(Data, forec.Forecast, InXP, 3))
                    {
                        break;
                    }
                    T = 0;
                    TochAv = prods[T].TochnostAv;
                    AMAPE = prods[T].AMAPE;
                    MAD = prods[T].MAD;
                    MSE = prods[T].MSE;
                    UsedModel.Add(save);
                    ModelName = prods[T].ModelName;
                    Param1 = prods[T].Param1;
                    Param2 = prods[T].Param2;
                    Param3 = prods[T].Param3;
                    Param4 = prods[T].Param4;
                    save = T;
                    Param++;
                    test++;
                    if (test > ModelCount) { break; }
                }
            }
            // Rebuilt again so the returned forecast belongs to the final choice.
            return ALLModelForecast(Data, Fper, InXP, ModelName, Param1, Param2, Param3, Param4, Sigma);
        }
        /// <summary>
        /// Chooses among the seasonal and other families MAS, MA2S, MedS, TRS, HV, LA, MP and B,
        /// each tuned or built first, then runs the same pick-refit-check loop with rotating
        /// metrics and returns ALLModelForecast for the winner.
        /// </summary>
        public ForecastResults BestModelPoln1Shag(List<double> Data, int Fper, int InXP, double TestOtrezok, double Sigma, HashSet<string> ModelException)
        {
            List<BestModelParam> prods = new List<BestModelParam>();
            int ModelCount = 0;
            if (!ModelException.Contains("MAS"))
            {
                ForecastResults MASes = MASesTest(Data, Fper, InXP, TestOtrezok, Sigma);
                prods = AddNewModelParams(prods, MASes, Data);
                ModelCount++;
            }
            if (!ModelException.Contains("MA2S"))
            {
                ForecastResults MA2Ses = MA2SesTest(Data, Fper, InXP, TestOtrezok, Sigma);
                prods = AddNewModelParams(prods, MA2Ses, Data);
                ModelCount++;
            }
            if (!ModelException.Contains("MedS"))
            {
                ForecastResults MedSes = MedSesTest(Data, Fper, InXP, TestOtrezok, Sigma);
                prods = AddNewModelParams(prods, MedSes, Data);
                ModelCount++;
            }
            if (!ModelException.Contains("TRS"))
            {
                ForecastResults TrendSes = TrendSesTest(Data, Fper, InXP, TestOtrezok, Sigma);
                prods = AddNewModelParams(prods, TrendSes, Data);
                ModelCount++;
            }
            if (!ModelException.Contains("HV"))
            {
                ForecastResults HoltVinters = HoltVintersTest(Data, Fper, InXP, TestOtrezok, Sigma);
                prods = AddNewModelParams(prods, HoltVinters, Data);
                ModelCount++;
            }
            // LA, MP and B are built without TestOtrezok; LA uses its own automatic variant.
            if (!ModelException.Contains("LA"))
            {
                ForecastResults LAMod = LAModAvto(Data, Fper, InXP, Sigma);
                prods = AddNewModelParams(prods, LAMod, Data);
                ModelCount++;
            }
            if (!ModelException.Contains("MP"))
            {
                ForecastResults MPMod = MPForecastModel(Data, Fper, InXP, Sigma);
                prods = AddNewModelParams(prods, MPMod, Data);
                ModelCount++;
            }
            if (!ModelException.Contains("B"))
            {
                ForecastResults BootStrapM = Bootstrap(Data, Fper, InXP, Sigma);
                prods = AddNewModelParams(prods, BootStrapM, Data);
                ModelCount++;
            }

            int T = 0;

            string ModelName = prods[T].ModelName;
            int Param1 = prods[T].Param1;
            int Param2 = prods[T].Param2;
            int Param3 = prods[T].Param3;
            int Param4 = prods[T].Param4;

            double TochAv = prods[T].TochnostAv;
            double AMAPE = prods[T].AMAPE;
            double MAD = prods[T].MAD;
            double MSE = prods[T].MSE;

            double sigmaLite = 3;

            int save = 0;

            HashSet<int> UsedModel = new HashSet<int>();
            // The metric goes 1, 2, 3, then stays at 4, as in MedTest.
            int Param = 1;
            // test starts at 3, so the loop makes at most ModelCount - 2 refits; e.g. with all 8
            // families, the sixth rejection raises test to 9 and stops it, and with 2 or fewer the
            // first rejection ends it.
            int test = 3;
            while (true)
            {
                if (Param == 5) { Param = 1; }
                foreach (var vv in prods)
                {
                    if (ForecastCheckerLite(Data, vv.Forecast, InXP, 3) && !UsedModel.Contains(T))
                    {

                        if (Param == 2 & MSE > vv.MSE) { ModelName = vv.ModelName; Param1 = vv.Param1; Param2 = vv.Param2; Param3 = vv.Param3; Param4 = vv.Param4; MSE = vv.MSE; TochAv = vv.TochnostAv; AMAPE = vv.AMAPE; MAD = vv.MAD; save = T; } //mse
                        else if (Param == 3 & MAD > vv.MAD) { ModelName = vv.ModelName; Param1 = vv.Param1; Param2 = vv.Param2; Param3 = vv.Param3; Param4 = vv.Param4; MSE = vv.MSE; TochAv = vv.TochnostAv; AMAPE = vv.AMAPE; MAD = vv.MAD; save = T; } //mad
                        else if (Param == 1 & TochAv < vv.TochnostAv) { ModelName = vv.ModelName; Param1 = vv.Param1; Param2 = vv.Param2; Param3 = vv.Param3; Param4 = vv.Param4; MSE = vv.MSE; TochAv = vv.TochnostAv; AMAPE = vv.AMAPE; MAD = vv.MAD; save = T; } //tochnost
                        else if (Param == 4 & AMAPE > vv.AMAPE) { ModelName = vv.ModelName; Param1 = vv.Param1; Param2 = vv.Param2; Param3 = vv.Param3; Param4 = vv.Param4; MSE = vv.MSE; TochAv = vv.TochnostAv; AMAPE = vv.AMAPE; MAD = vv.MAD; save = T; } //AMAPE
                    }
                    T++;
                }
                // Refits during selection use sigma 3, while the returned forecast uses the
                // caller's Sigma.
                var forec = ALLModelForecast(Data, Fper, InXP, ModelName, Param1, Param2, Param3, Param4, 3);
                if (Param == 4)
                {
                    if (ForecastCheckerMinus(forec.Forecast))
                    {
                        break;
                    }
                    T = 0;
                    TochAv = prods[T].TochnostAv;
                    AMAPE = prods[T].AMAPE;
                    MAD = prods[T].MAD;
                    MSE = prods[T].MSE;
                    UsedModel.Add(save);
                    ModelName = prods[T].ModelName;
                    Param1 = prods[T].Param1;
                    Param2 = prods[T].Param2;
                    Param3 = prods[T].Param3;
                    Param4 = prods[T].Param4;
                    save = T;
                    Param = 4;
                    test++;
                    if (test > ModelCount) { break; }
                }
                else
                {
                    // Non-AMAPE metrics accept a refit whose forecast passes ForecastCheckerLite
                    // with sigmaLite 3.
                    if (ForecastCheckerLite(Data, forec.Forecast, InXP, sigmaLite))
                    {
                        break;
                    }
                    T = 0;
                    TochAv = prods[T].TochnostAv;
                    AMAPE = prods[T].AMAPE;
                    MAD = prods[T].MAD;
                    MSE = prods[T].MSE;
                    UsedModel.Add(save);
                    ModelName = prods[T].ModelName;
                    Param1 = prods[T].Param1;
                    Param2 = prods[T].Param2;
                    Param3 = prods[T].Param3;
                    Param4 = prods[T].Param4;
                    save = T;
                    Param++;
                    test++;
                    if (test > ModelCount) { break; }
                }
            }
            // The caller's Sigma applies only to this final build.
            return ALLModelForecast(Data, Fper, InXP, ModelName, Param1, Param2, Param3, Param4, Sigma);
        }
        /// <summary>
        /// Maps a model name and its stored parameter slots back to the forecaster that produced
        /// them; for seasonal names Param1, Param2 and Param3 carry TrendIndex, Shag and the
        /// combination mode, and HV also uses Param4.
        /// </summary>
        private ForecastResults ALLModelForecast(List<double> Data, int Fper, int InXP, string Model, int Param1, int Param2, int Param3, int Param4, double Sigma)
        {
            if (Model == "MA") { return MAFor(Data, Param1, Fper, InXP, Sigma); }
            if (Model == "MA2") { return MA2For(Data, Param1, Fper, InXP, Sigma); }
            if (Model == "Med") { return MedFor(Data, Param1, Fper, InXP, Sigma); }
            if (Model == "TR") { return TrendMod(Data, Param1, Param2, Fper, InXP, Sigma); }
            if (Model == "E") { return ExponMod(Data, Param1, Fper, InXP, Sigma); }
            if (Model == "H") { return ExponHolt(Data, Param1, Param2, Fper, InXP, Sigma); }
            if (Model == "MAS") { return MASesMod(Data, Param1, Param2, Fper, InXP, Param3, Sigma); }
            if (Model == "MA2S") { return MA2SesMod(Data, Param1, Param2, Fper, InXP, Param3, Sigma); }
            if (Model == "MedS") { return MedSesMod(Data, Param1, Param2, Fper, InXP, Param3, Sigma); }
            if (Model == "TRS") { return TrendSesMod(Data, Param1, Param2, Fper, InXP, Param3, Sigma); }
            if (Model == "HV") { return HoltVinters(Data, Param1, Param2, Param3, Fper, InXP, Param4, Sigma); }
            // B and MP take no tuned parameters, so their slots are ignored.
            if (Model == "B") { return Bootstrap(Data, Fper, InXP, Sigma); }
            if (Model == "LA") { return LAForecastModel(Data, Param1, Fper, InXP, Sigma); }
            if (Model == "MP") { return MPForecastModel(Data, Fper, InXP, Sigma); }
            // Any name not matched above falls back to LAForecastModel with Param1.
            return LAForecastModel(Data, Param1, Fper, InXP, Sigma);
        }

        /// <summary>
        /// Prepares the series and season length before calling NovoForecastAvto, and returns its
        /// result together with the InXP and series actually used.
        /// </summary>
        public ForecastResults NovoForecastAvtoForCleanData(List<double> Data, int Fper, int InXP, double Sigma, string DefModel, double DefErrModel, bool bCorrelClear, HashSet<string> ModelException, bool bDefModelON)
        {
            List<double> NewData = new List<double>();
            // With 2 points or fewer, both season detection and cleaning are skipped, so InXP may
            // stay 0.
            if (Data.Count > 2)
            {
                if (InXP == 0)
                {
                    // InXP 0 means the season length is detected from the data.
                    InXP = AvtoInXPSes(Data.ToList());
                }
                if (bCorrelClear == true)
                {
                    // Cleaning runs only when bCorrelClear is set and uses the season length just
                    // settled.
                    NewData = CleanData(Data, InXP);
                }
                else
                {
                    // Without cleaning, NewData refers to the same list object as Data.
                    NewData = Data;
                }
            }
            else
            {
                NewData = Data;
            }
            // Returning InXP and NewData lets the caller see the detected season length and the
            // cleaned series the forecast was built on.
            return new ForecastResults(NovoForecastAvto(NewData, Fper, InXP, Sigma, DefModel, DefErrModel, ModelException, bDefModelON), InXP, NewData);
        }
    }
}
