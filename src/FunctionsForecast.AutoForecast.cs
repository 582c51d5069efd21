/*
 * Chooses and runs a forecasting model for one series of per-period values with season length
 * InXP. NovoForecastAvto is the entry point. It counts how many zero-or-negative values fall on
 * each position within the season. When some position is empty at least as often as there are
 * complete cycles, the series goes to RedkieProdagi, which forecasts a compressed series and
 * spreads the result back. Other series go to BestModel4AC, which picks a selection routine by
 * history length; a fit whose MAPE exceeds DefErrModel can then be replaced by
 * NovoForecastDefModel. The rest supplies the plausibility checks, trend bands, zero statistics
 * and seasonal indices these steps use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace F4_PRO
{
    public partial class FunctionsForecast
    {
        public ForecastResults NovoForecastAvto(List<double> Data, Int32 Fper, Int32 InXP, Double Sigma, string DefModel, Double DefErrModel, HashSet<string> ModelException, bool bDefModelON)
        {
            // A zero total short-circuits to Forecast0 before any selection, and a single point
            // goes to Forecast1Per.
            if (Data.Sum() == 0)
            {
                return Forecast0(Data, Fper);
            }
            if (Data.Count <= 1)
            {
                return Forecast1Per(Data, Fper);
            }
            ForecastResults Forecast;
            // Largest count of zero-or-negative values at one season position. It is doubled when
            // history covers one cycle but not two, so with 18 points and InXP 12 a single zero at
            // one position already counts as 2.
            var RegularnostNull = RegularnostNullMax(Data, InXP);
            // Number of complete cycles. Data.Count / InXP is integer division, so 30 points with
            // InXP 12 gives 2; InXP must be positive.
            Int32 NeolnShag = Convert.ToInt32(Math.Floor(Convert.ToDouble(Data.Count / InXP)));
            Int32 NotNulCount = NotNulDataCount(Data);
            // The regular search is used unless zeros are systematic. Example: 36 points, InXP 12,
            // one position zero in all three years gives 3, which is not below 3 cycles. With a
            // positive sum and more than 12 nonzero points, that series goes to RedkieProdagi.
            // Less than one full cycle, a negative total or too few nonzero points keep the
            // regular path.
            if (RegularnostNull < NeolnShag || NeolnShag == 0 || Data.Sum() <= 0 || NotNulCount <= InXP)
            {
                Forecast = BestModel4AC(Data, Fper, InXP, Sigma, ModelException);
                // Quality is judged on the in-sample model line, not the forecast. The default
                // model replaces the result only when this MAPE exceeds DefErrModel and
                // bDefModelON is set.
                double MAPEOld = TochnostHelper.MAPE(Data, Forecast.Model);
                if (MAPEOld > DefErrModel)
                {
                    if (bDefModelON)
                        Forecast = NovoForecastDefModel(Data, Forecast, Fper, InXP, Sigma, DefModel, DefErrModel);
                }
            }
            else
            {
                // No MAPE check against DefErrModel follows on this path.
                Forecast = RedkieProdagi(Data, Fper, InXP, Sigma, DefModel, DefErrModel, ModelException);
            }
            return Forecast;
        }
        /// <summary>
        /// Picks a selection routine by history length relative to InXP. TestOtr is the share of
        /// Data held out at the tail for testing.
        /// </summary>
        public ForecastResults BestModel4AC(List<double> Data, Int32 Fper, Int32 InXP, Double Sigma, HashSet<string> ModelException)
        {
            Double TestOtr = 0.3;
            // This 30% slice only detects an all-zero recent segment, which gets the zero forecast
            // just like an all-zero series.
            SlicedTestData sliced1 = SlicedTestData.Slice(Data.ToList(), TestOtr);
            if (Data.Sum() == 0 || sliced1.TestData.Sum() == 0)
            {
                return Forecast0(Data, Fper);
            }
            if (Data.Count <= 1)
            {
                return Forecast1Per(Data, Fper);
            }
            // Two or three points are forecast with a moving average whose window is the whole
            // series.
            if (Data.Count == 2)
            {
                return MAFor(Data, 2, Fper, InXP, Sigma);
            }
            if (Data.Count == 3)
            {
                return MAFor(Data, 3, Fper, InXP, Sigma);
            }
            // Between one and two cycles: at most one full cycle goes to BestModelNepoln.
            // Otherwise the test share shrinks until the training part is longer than one cycle.
            if (Data.Count < InXP * 2)
            {
                if (Data.Count <= InXP)
                {
                    return BestModelNepoln(Data, Fper, InXP, Sigma, ModelException);
                }
                TestOtr = 0.3;
                // With 15 points and InXP 12: 0.3 holds out Round(4.5)=4 (banker's rounding),
                // leaving 11. Then 0.25 holds out 4 and 0.2 holds out 3, leaving 12. About 0.15
                // holds out 2, leaving 13 > 12, so the loop stops there. If no share fits, TestOtr
                // keeps the last share tried; the shares carry floating-point error.
                for (Double i = TestOtr; i >= 0.05; i -= 0.05)
                {
                    TestOtr = i;
                    if (InXP < (Data.Count - Convert.ToInt32(Math.Round(Data.Count * i))))
                        break;
                }
                SlicedTestData sliced2 = SlicedTestData.Slice(Data, TestOtr);
                // An all-zero test tail gives no usable accuracy, so the non-full-cycle routine is
                // used instead.
                if (sliced2.TestData.Sum() == 0)
                {
                    return BestModelNepoln(Data, Fper, InXP, Sigma, ModelException);
                }
                else
                {
                    return BestModelPoln1Shag(Data, Fper, InXP, TestOtr, Sigma, ModelException);
                }
            }
            // At least two cycles: a 5% tail is held out, and if it has any nonzero value the
            // multi-share search in BestModPoln runs.
            TestOtr = 0.05;
            SlicedTestData sliced3 = SlicedTestData.Slice(Data, TestOtr);
            if (sliced3.TestData.Sum() != 0)
            {
                return BestModPoln(Data, Fper, InXP, TestOtr, Sigma, ModelException);
            }
            // Otherwise the 30% tail decides between the single-share routine and BestModelNepoln.
            TestOtr = 0.3;
            SlicedTestData sliced4 = SlicedTestData.Slice(Data, TestOtr);
            for (Double i = TestOtr; i <= 0.05; i -= 0.05)
            {
                TestOtr = i;
                if (sliced4.TestData.Sum() != 0)
                    break;
            }
            SlicedTestData sliced5 = SlicedTestData.Slice(Data, TestOtr);
            if (sliced5.TestData.Sum() != 0)
            {
                return BestModelPoln1Shag(Data, Fper, InXP, TestOtr, Sigma, ModelException);
            }
            else
            {
                return BestModelNepoln(Data, Fper, InXP, Sigma, ModelException);
            }
        }
        /// <summary>
        /// Refits with the default model named by DefModel when the given forecast's in-sample MAPE
        /// exceeds DefErrModel; otherwise Forecast is returned unchanged.
        /// </summary>
        public ForecastResults NovoForecastDefModel(List<double> Data, ForecastResults Forecast, Int32 Fper, Int32 InXP, Double Sigma, string DefModel, Double DefErrModel)
        {
            if (Data.Sum() == 0)
            {
                return Forecast0(Data, Fper);
            }
            if (Data.Count <= 1)
            {
                return Forecast1Per(Data, Fper);
            }
            Double MAPEOld = TochnostHelper.MAPE(Data, Forecast.Model);
            // The comparison uses the model name, so a forecast already made by the default model
            // is kept even when its error is high.
            if (MAPEOld > DefErrModel && Forecast.ModelName != DefModel)
            {
                // More than one cycle of history selects the ...SesAvto2 routines for TRS, MAS,
                // MedS and MA2S. Otherwise TrendAvto, MAAvto, MedAvto and MA2Avto are used. B, LA
                // and MP call the same routine in both branches.
                if (Data.Count > InXP)
                {
                    if (DefModel == "TRS")
                    {
                        return TrendSesAvto2(Data, Fper, InXP, Sigma);
                    }
                    if (DefModel == "MAS")
                    {
                        return MASesAvto2(Data, Fper, InXP, Sigma);
                    }
                    if (DefModel == "MedS")
                    {
                        return MedSesAvto2(Data, Fper, InXP, Sigma);
                    }
                    if (DefModel == "B")
                    {
                        return Bootstrap(Data, Fper, InXP, Sigma);
                    }
                    if (DefModel == "MA2S")
                    {
                        return MA2SesAvto2(Data, Fper, InXP, Sigma);
                    }
                    if (DefModel == "LA")
                    {
                        return LAModAvto(Data, Fper, InXP, Sigma);
                    }
                    if (DefModel == "MP")
                    {
                        return MPForecastModel(Data, Fper, InXP, Sigma);
                    }
                    {
                        // Any code not matched above, including null, falls back to
                        // AUTOExpHoltVinters.
                        return AUTOExpHoltVinters(Data, Fper, InXP, Sigma);
                    }
                }
                else
                {
                    if (DefModel == "TRS")
                    {
                        return TrendAvto(Data, Fper, InXP, Sigma);
                    }
                    if (DefModel == "MAS")
                    {
                        return MAAvto(Data, Fper, InXP, Sigma);
                    }
                    if (DefModel == "MedS")
                    {
                        return MedAvto(Data, Fper, InXP, Sigma);
                    }
                    if (DefModel == "B")
                    {
                        return Bootstrap(Data, Fper, InXP, Sigma);
                    }
                    if (DefModel == "MA2S")
                    {
                        return MA2Avto(Data, Fper, InXP, Sigma);
                    }
                    if (DefModel == "LA")
                    {
                        return LAModAvto(Data, Fper, InXP, Sigma);
                    }
                    if (DefModel == "MP")
                    {
                        return MPForecastModel(Data, Fper, InXP, Sigma);
                    }
                    {
                        return AUTOExpHoltVinters(Data, Fper, InXP, Sigma);
                    }
                }
            }
            return Forecast;
        }
        /// <summary>
        /// Holds out the TestOtrezok tail of Data and runs BestModelPoln1Shag on the remainder once
        /// per candidate test share, with the horizon equal to the held-out length. Each
        /// candidate's forecast is scored against the held-out values.
        /// </summary>
        public ForecastResults BestModPoln(List<double> Data, Int32 Fper, Int32 InXP, Double TestOtrezok, Double Sigma, HashSet<string> ModelException)
        {
            SlicedTestData testData = SlicedTestData.Slice(Data, TestOtrezok);
            var TestOtrezki = new List<double>();
            // Shares step by 0.1 from 0.05 up to at most 0.35. Floating-point accumulation decides
            // whether the last step is included, so NumberTestOt is taken from the list.
            for (double TestOt = 0.05; TestOt <= 0.35; TestOt += 0.1)
            {
                TestOtrezki.Add(TestOt);
            }
            int NumberTestOt = TestOtrezki.Count;
            // Each candidate stores its accuracy measures and whether its hold-out forecast passes
            // ForecastChecker against bands built from the training part.
            var AllModels = TestOtrezki.Select(TestOt =>
            {
                var Forecast = BestModelPoln1Shag(testData.NewData, testData.TestDataLength, InXP, TestOt, Sigma, ModelException);
                return new
                {
                    TestOt,
                    ModelName = Forecast.ModelName,
                    tochAv = TochnostHelper.TochnostModeli2(testData.TestData, Forecast.Forecast, 0),
                    amape = TochnostHelper.AMAPE(testData.TestData, Forecast.Forecast),
                    mad = TochnostHelper.MAD(testData.TestData, Forecast.Forecast),
                    mse = TochnostHelper.MSE(testData.TestData, Forecast.Forecast),
                    ForecastChecker = ForecastChecker(testData.NewData, Forecast.Forecast, InXP, 3.0, testData.TestData)
                };
            }).ToArray();
            // The running best starts from candidate 0's metrics as a baseline. A later candidate
            // replaces it only if strictly better on the current criterion.
            Int32 iX = 0;
            Double TochnostNew = AllModels[iX].tochAv;
            Double AMAPENew = AllModels[iX].amape;
            Double MADNew = AllModels[iX].mad;
            Double MSENew = AllModels[iX].mse;
            Double TestOtNew = AllModels[iX].TestOt;
            string ModelName = AllModels[iX].ModelName;
            Double Sigma3 = 3.0;
            Int32 BestIndex = 0;
            var PerebOb = new HashSet<Int32>();
            // type selects the criterion per round: 1 highest TochnostModeli2 value, 2 lowest MSE,
            // 3 lowest MAD, 4 lowest AMAPE. k counts rounds and caps them at NumberTestOt.
            var type = 1;
            var k = 1;
            for (; ; )
            {
                if (type == 5)
                {
                    type = 1;
                }
                foreach (var model in AllModels)
                {
                    // Candidates are skipped if their accuracy is zero, their index is excluded in
                    // PerebOb, or their hold-out forecast failed the check. iX is the candidate
                    // index and is reset to 0 before each new pass.
                    if (model.tochAv != 0.0 && !PerebOb.Contains(iX) && model.ForecastChecker)
                    {
                        if (type == 2)
                        {
                            if (MSENew > model.mse)
                            {
                                TestOtNew = model.TestOt;
                                ModelName = model.ModelName;
                                MSENew = model.mse;
                                TochnostNew = model.tochAv;
                                AMAPENew = model.amape;
                                MADNew = model.mad;
                                BestIndex = iX;
                            }
                        }
                        else
                        {
                            if (type == 3)
                            {
                                if (MADNew > model.mad)
                                {
                                    TestOtNew = model.TestOt;
                                    ModelName = model.ModelName;
                                    MSENew = model.mse;
                                    TochnostNew = model.tochAv;
                                    AMAPENew = model.amape;
                                    MADNew = model.mad;
                                    BestIndex = iX;
                                }
                            }
                            else
                            {
                                if (type == 1)
                                {
                                    if (TochnostNew < model.tochAv)
                                    {
                                        TestOtNew = model.TestOt;
                                        ModelName = model.ModelName;
                                        MSENew = model.mse;
                                        TochnostNew = model.tochAv;
                                        AMAPENew = model.amape;
                                        MADNew = model.mad;
                                        BestIndex = iX;
                                    }
                                }
                                else
                                {
                                    if (type == 4)
                                    {
                                        if (AMAPENew > model.amape)
                                        {
                                            TestOtNew = model.TestOt;
                                            ModelName = model.ModelName;
                                            MSENew = model.mse;
                                            TochnostNew = model.tochAv;
                                            AMAPENew = model.amape;
                                            MADNew = model.mad;
                                            BestIndex = iX;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    iX++;
                }
                // The winner is refitted on the whole series with its test share, and that refit
                // is what gets checked.
                var ChBestMod = ALLModelForecastTest(Data, Fper, InXP, ModelName, TestOtNew, Sigma);
                // Under the AMAPE criterion only negativity is tested. A negative refit excludes
                // the winner and retries AMAPE on the remaining candidates; a non-negative one
                // ends the search.
                if (type == 4)
                {
                    if (!ForecastCheckerMinus(ChBestMod.Forecast))
                    {
                        iX = 0;
                        TochnostNew = AllModels[iX].tochAv;
                        AMAPENew = AllModels[iX].amape;
                        MADNew = AllModels[iX].mad;
                        MSENew = AllModels[iX].mse;
                        PerebOb.Add(BestIndex);
                        TestOtNew = AllModels[iX].TestOt;
                        ModelName = AllModels[iX].ModelName;
                        BestIndex = iX;
                        type = 4;
                        k++;
                        if (k > NumberTestOt)
                            break;
                        else
                            continue;
                    }
                    else
                    {
                        BestModelPoln1Shag(Data, Fper, InXP, TestOtNew, Sigma, ModelException);
                        break;
                    }
                }
                // For the other criteria the refit must pass the full band check against
                // testData.TestData. A failure excludes the winner, resets the baseline to
                // candidate 0 and moves to the next criterion.
                if (ForecastChecker(Data, ChBestMod.Forecast, InXP, Sigma3, testData.TestData))
                    break;
                iX = 0;
                TochnostNew = AllModels[iX].tochAv;
                AMAPENew = AllModels[iX].amape;
                MADNew = AllModels[iX].mad;
                MSENew = AllModels[iX].mse;
                PerebOb.Add(BestIndex);
                TestOtNew = AllModels[iX].TestOt;
                ModelName = AllModels[iX].ModelName;
                BestIndex = iX;
                type++;
                k++;
                // When k exceeds the candidate count the loop stops with the last ModelName and
                // TestOtNew set, which after a reset are candidate 0's.
                if (k > NumberTestOt)
                    break;
            }
            // The result is a refit on the full Data, not the hold-out forecast used for scoring.
            return ALLModelForecastTest(Data, Fper, InXP, ModelName, TestOtNew, Sigma);
        }
        /// <summary>
        /// Maps a model code to its fitting routine. B, LA and MP ignore TestOt, and an
        /// unrecognised code, null included, is fitted with MASesTest.
        /// </summary>
        ForecastResults ALLModelForecastTest(List<double> Data, Int32 Fper, Int32 InXP, string Model, Double TestOt, Double Sigma)
        {
            if (Model == "MA")
            {
                return MATest(Data, Fper, InXP, TestOt, Sigma);
            }
            else if (Model == "MA2")
            {
                return MA2Test(Data, Fper, InXP, TestOt, Sigma);
            }
            else if (Model == "Med")
            {
                return MedTest(Data, Fper, InXP, TestOt, Sigma);
            }
            else if (Model == "TR")
            {
                return TrendTest(Data, Fper, InXP, TestOt, Sigma);
            }
            else if (Model == "E")
            {
                return ExponModTest(Data, Fper, InXP, TestOt, Sigma);
            }
            else if (Model == "H")
            {
                return ExponHoltTest(Data, Fper, InXP, TestOt, Sigma);
            }
            else if (Model == "MAS")
            {
                return MASesTest(Data, Fper, InXP, TestOt, Sigma);
            }
            else if (Model == "MA2S")
            {
                return MA2SesTest(Data, Fper, InXP, TestOt, Sigma);
            }
            else if (Model == "TRS")
            {
                return TrendSesTest(Data, Fper, InXP, TestOt, Sigma);
            }
            else if (Model == "HV")
            {
                return HoltVintersTest(Data, Fper, InXP, TestOt, Sigma);
            }
            else if (Model == "B")
            {
                return Bootstrap(Data, Fper, InXP, Sigma);
            }
            else if (Model == "MedS")
            {
                return MedSesTest(Data, Fper, InXP, TestOt, Sigma);
            }
            else if (Model == "LA")
            {
                return LAModAvto(Data, Fper, InXP, Sigma);
            }
            else if (Model == "MP")
            {
                return MPForecastModel(Data, Fper, InXP, Sigma);
            }
            else
            {
                return MASesTest(Data, Fper, InXP, TestOt, Sigma);
            }
        }
        /// <summary>
        /// True when no value is negative; an empty list passes.
        /// </summary>
        public static bool ForecastCheckerMinus(List<double> Forecast)
        {
            bool BelowZero = Forecast.Exists(x => x < 0);
            if (BelowZero)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Rejects a forecast with any negative value or a zero total (an empty list sums to zero).
        /// It then tests the forecast against upper and lower bands from Data's trend line extended
        /// over the forecast length. Both bands use a fixed factor of 3.0.
        /// </summary>
        public bool ForecastChecker(List<double> Data, List<double> Forecast, Int32 InXP, Double dSigma, List<double> TestData)
        {
            bool BelowZero = Forecast.Exists(x => x < 0);
            if (BelowZero)
            {
                return false;
            }
            if (Forecast.Sum() == 0)
            {
                return false;
            }
            return TochnostHelper.NeVihoditPrognozZaGranici(Forecast, TopTrendModGranOcenka(Data, Forecast.Count, InXP, 3.0, 1), TopTrendModGranOcenka(Data, Forecast.Count, InXP, 3.0, 0), TestData);
        }
        /// <summary>
        /// Same as ForecastChecker, but the band test receives no hold-out values.
        /// </summary>
        public bool ForecastCheckerLite(List<double> Data, List<double> Forecast, Int32 InXP, Double dSigma)
        {
            bool BelowZero = Forecast.Exists(x => x < 0);
            if (BelowZero)
            {
                return false;
            }
            if (Forecast.Sum() == 0)
            {
                return false;
            }
            return TochnostHelper.NeVihoditPrognozZaGraniciLite(Forecast, TopTrendModGranOcenka(Data, Forecast.Count, InXP, 3.0, 1), TopTrendModGranOcenka(Data, Forecast.Count, InXP, 3.0, 0));
        }
        /// <summary>
        /// Builds one band for the Fper periods after Data: the trend at each period plus or minus
        /// the deviation for its season position. Top1Low0 == 1 gives the upper band, any other
        /// value the lower. TrendLineForecast must return at least Data.Count + Fper values.
        /// </summary>
        List<double> TopTrendModGranOcenka(List<double> Data, Int32 Fper, Int32 InXP, Double dSigma, Int32 Top1Low0)
        {
            List<double> TrendMod = new List<double>();
            List<double> Sigma = new List<double>();
            List<double> LowGranOcenka = new List<double>();
            List<double> TopGranOcenka = new List<double>();
            TrendResult Trendresult = TrendLineForecast(Data, Fper);
            TrendMod = Trendresult.Trend;
            Sigma = Sigma3.GranSigma(Data, TrendMod, InXP, dSigma);
            Int32 Time = Data.Count();
            for (var KolVoPer = Time; KolVoPer < Time + Fper; KolVoPer++)
            {
                // iS is KolVoPer modulo InXP via integer division: with 24 points and InXP 12,
                // period 25 uses deviation 1.
                Int32 iS = KolVoPer - InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble(KolVoPer / InXP)));
                TopGranOcenka.Add(TrendMod[KolVoPer] + Sigma[iS]);
                LowGranOcenka.Add(TrendMod[KolVoPer] - Sigma[iS]);
            }
            if (Top1Low0 == 1)
                return TopGranOcenka;
            else
                return LowGranOcenka;
        }
        /// <summary>
        /// Handles series with structural zeros. It drops each zero-or-negative value whose season
        /// position is never positive in another cycle and fits the compressed series with a
        /// shorter season. The result is mapped back onto the original periods, with zeros in the
        /// dropped ones.
        /// </summary>
        public ForecastResults RedkieProdagi(List<double> Data, Int32 Fper, Int32 InXP, Double Sigma, string DefModel, Double DefErrModel, HashSet<string> ModelException)
        {
            Int32 Time = Data.Count();
            List<int> Periods = new List<int>();
            List<double> NovoData = new List<double>();
            // PosForecast[p] counts the values kept at season position p. The positions with the
            // highest counts later receive the compressed model's values.
            List<int> PosForecast = new List<int>();
            for (int i = 0; i < InXP; i++)
            {
                PosForecast.Add(0);
            }
            Int32 Neohvat = 0;
            int k = 1; // Счетчик позиции в новом периоде
            for (var i = 0; i < Data.Count; i++)
            {
                var ChData = Data[i];
                bool bNull = false;
                if (ChData > 0.0)
                {
                    Neohvat = Neohvat + 1;
                    PosForecast[k - 1] = PosForecast[k - 1] + 1;
                    NovoData.Add(ChData);
                }
                else
                {
                    // A zero or negative value is kept as 0 only if the same season position is
                    // positive in some other cycle, earlier or later.
                    for (var j = i + InXP; j < Time; j = j + InXP)
                    {
                        if (Data[j] > 0.0)
                        {
                            bNull = true;
                        }
                    }
                    for (var j = i - InXP; j >= 0; j = j - InXP)
                    {
                        if (Data[j] > 0.0)
                        {
                            bNull = true;
                        }
                    }
                    if (bNull)
                    {
                        Neohvat = Neohvat + 1; // Считаем, что есть период в новом периоде
                        PosForecast[k - 1] = PosForecast[k - 1] + 1;
                        NovoData.Add(0);
                    }
                }
                // The kept count is stored at the end of each full cycle; a trailing partial cycle
                // never reaches Periods.
                if (k == InXP)
                {
                    Periods.Add(Neohvat);
                    k = 1;
                    Neohvat = 0;
                }
                else
                {
                    k = k + 1;
                }
            }
            Int32 NewInXP = InXP;
            Int32 NewFper = Fper;
            // The compressed season is the rounded-up average of kept values per full cycle, and
            // the horizon scales by NewInXP / InXP. Fper 6, InXP 12, NewInXP 5 gives dr 1, Preyar
            // 0.5, then 2.5, which Convert.ToInt32 rounds to even, giving 2. With no full cycle
            // both stay unchanged.
            if (Periods.Count() > 0)
            {
                var avg = Periods.Average();
                NewInXP = Convert.ToInt32(Math.Ceiling(avg));
                var dr = Math.Ceiling(Fper / (double)InXP);
                double Preyar = 0;
                Preyar = Fper / (InXP * (double)dr);
                dr = dr * NewInXP * Preyar;
                NewFper = Convert.ToInt32(dr);
            }
            // Keeps the compressed horizon at least 1. NewInXP falls back to the compressed length
            // when the average kept count per cycle is 0.
            if (NewFper == 0) NewFper = 1;
            if (NewInXP == 0) NewInXP = NovoData.Count();
            Double TestOtr = 0.2;
            // The compressed series is fitted with a fixed 20% test share.
            var NovoForecast = BestModelPoln1Shag(NovoData.ToList(), NewFper, NewInXP, TestOtr, Sigma, ModelException);
            Int32 maxNeohvat = PosForecast.Max();
            Int32 Posch = 0;
            List<int> PosForecastDel = new List<int>();
            for (int i = 0; i < InXP; i++)
            {
                PosForecastDel.Add(0);
            }
            // Marks in PosForecastDel the NewInXP season positions with the most kept values,
            // lowering Max from the highest count; ties are taken in position order.
            int Max = maxNeohvat;
            do
            {
                for (int pos = 0; pos < InXP; pos++)
                {
                    if (PosForecast[pos] == Max)
                    {
                        PosForecastDel[pos] = PosForecastDel[pos] + 1;
                        Posch++;
                    }
                    if (Posch == NewInXP)
                        break;
                }
                Max--;
            } while (Posch < NewInXP);
            List<int> PosFact = new List<int>();
            List<int> PosFor = new List<int>();
            List<int> PosTrend = new List<int>();
            for (int i = 0; i < Time + Fper; i++)
            {
                if (i >= Time)
                {
                    PosFor.Add(0);
                }
                if (i < Time)
                {
                    PosFact.Add(0);
                }
                PosTrend.Add(0);
            }
            Max = maxNeohvat;
            Posch = 0;
            // Future periods are marked in the same priority order until NewFper are chosen, so
            // compressed forecasts land where season positions were kept most often.
            do
            {
                for (int i = Time; i < Time + Fper; i++)
                {
                    int iDop = i - InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble(i / InXP)));
                    if (PosForecast[iDop] == Max)
                    {
                        PosFor[i - Time] = PosFor[i - Time] + 1;
                        Posch++;
                    }
                    if (Posch == NewFper)
                        break;
                }
                Max--;
            } while (Posch < NewFper);
            Max = maxNeohvat;
            Posch = 0;
            // History periods are marked level by level until at least as many as the compressed
            // series has values. Each period matches one level only, so every mark is 0 or 1.
            var ToPochForecast = NovoData.Count();
            do
            {
                for (int i = 0; i < Time; i++)
                {
                    int iDop = i - InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble(i / InXP)));
                    if (PosForecast[iDop] == Max)
                    {
                        PosFact[i] = PosFact[i] + 1;
                        Posch++;
                    }
                }
                Max--;
            } while (Posch < ToPochForecast);
            Max = maxNeohvat;
            Posch = 0;
            // The trend spans history and horizon, so it needs NovoData.Count + NewFper marks.
            ToPochForecast = ToPochForecast + NewFper;
            do
            {
                for (int i = 0; i < Time + Fper; i++)
                {
                    int iDop = i - InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble(i / InXP)));
                    if (PosForecast[iDop] == Max)
                    {
                        PosTrend[i] = PosTrend[i] + 1;
                        Posch++;
                    }
                }
                Max--;
            } while (Posch < ToPochForecast);
            List<double> Forecast = new List<double>();
            List<double> TopGranOcenka = new List<double>();
            List<double> LowGranOcenka = new List<double>();
            List<double> ModelMA = new List<double>();
            List<double> Trend = new List<double>();
            List<double> Ses = new List<double>();
            List<double> SigmaGran = new List<double>();
            Int32 shag = 0;
            // Seasonal indices from the compressed fit fill marked season positions in order.
            // Unmarked positions get 0, as do marked ones beyond the available indices.
            for (int i = 0; i < InXP; i++)
            {
                if (PosForecastDel[i] == 1)
                {
                    if (shag < NovoForecast.Ses.Count())
                    {
                        Ses.Add(NovoForecast.Ses[shag]);
                        shag++;
                    }
                    else
                    {
                        Ses.Add(0);
                    }
                }
                else
                {
                    Ses.Add(0);
                }
            }
            shag = 0;
            // Same placement for the in-sample model over the history periods.
            for (int i = 0; i < Time; i++)
            {
                if (PosFact[i] == 1)
                {
                    if (shag < NovoForecast.Model.Count())
                    {
                        ModelMA.Add(NovoForecast.Model[shag]);
                        shag++;
                    }
                    else
                    {
                        ModelMA.Add(0);
                    }
                }
                else
                {
                    ModelMA.Add(0);
                }
            }
            shag = 0;
            // Same placement for the trend over history and horizon.
            for (int i = 0; i < Time + Fper; i++)
            {
                if (PosTrend[i] == 1)
                {
                    if (shag < NovoForecast.Trend.Count())
                    {
                        Trend.Add(NovoForecast.Trend[shag]);
                        shag++;
                    }
                    else
                    {
                        Trend.Add(0);
                    }
                }
                else
                {
                    Trend.Add(0);
                }
            }
            // Bands are measured between the original Data and the expanded in-sample model, which
            // is 0 at the dropped periods.
            SigmaGran = Sigma3.GranSigma(Data, ModelMA, InXP, Sigma).ToList();
            shag = 0;
            for (int i = 0; i < Fper; i++)
            {
                // iDop is the season position of future period Time + i.
                int iDop = (Time + i) - InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble((Time + i) / InXP)));
                // Marked future periods take the next compressed forecast value with its band.
                // Unmarked ones are 0 with a band of plus or minus SigmaGran around zero.
                if (PosFor[i] == 1)
                {
                    if (shag >= NovoForecast.Forecast.Count())
                        break;
                    Forecast.Add((NovoForecast.Forecast[shag]));
                    TopGranOcenka.Add((NovoForecast.Forecast[shag] + SigmaGran[iDop]));
                    LowGranOcenka.Add((NovoForecast.Forecast[shag] - SigmaGran[iDop]));
                    shag++;
                }
                else
                {
                    Forecast.Add(0);
                    TopGranOcenka.Add(0 + SigmaGran[iDop]);
                    LowGranOcenka.Add(0 - SigmaGran[iDop]);
                }
            }
            // The expanded result reports the compressed model's name, coefficients and parameters
            // with the original InXP.
            return new ForecastResults(Forecast, TopGranOcenka, LowGranOcenka, ModelMA, Trend, Ses, SigmaGran, NovoForecast.Koeff, NovoForecast.ModelName, NovoForecast.Param1, NovoForecast.Param2, NovoForecast.Param3, NovoForecast.Param4, InXP);
        }
        /// <summary>
        /// Averages the count of zero-or-negative values over the season positions that have any;
        /// positions with none are left out. Counts 2, 0, 1 give 1.5, which Convert.ToInt32 rounds
        /// to even, giving 2. With no such values the result is 0.
        /// </summary>
        public Int32 RegularnostNullAVG(List<double> Data, Int32 InXP)
        {
            Int32 Sh = 1; // Считаем номер периода        
            List<int> NeNulP = new List<int>();
            for (int i = 0; i < InXP; i++)
            {
                NeNulP.Add(0);
            }
            foreach (double Ch in Data)
            {
                if (Ch <= 0)
                {
                    NeNulP[Sh - 1] = NeNulP[Sh - 1] + 1;
                }
                if (Sh == InXP)
                {
                    Sh = 1;
                }
                else
                {
                    Sh = Sh + 1;
                }
            }
            double PLS = 0;
            double PC = 0;
            foreach (int Chh in NeNulP)
            {
                if (Chh > 0)
                {
                    PLS = PLS + Chh;
                    PC++;
                }
            }
            if (PC > 0)
                PLS = PLS / PC;
            return Convert.ToInt32(PLS);
        }
        /// <summary>
        /// Largest number of zero-or-negative values at any season position, the position being the
        /// index modulo InXP. When Data covers at least one but fewer than two cycles the count is
        /// doubled. Empty Data returns 0; InXP must be positive.
        /// </summary>
        public Int32 RegularnostNullMax(List<double> Data, Int32 InXP)
        {
            Int32 Sh = 1; // Считаем номер периода        
            List<int> NeNulP = new List<int>();
            for (int i = 0; i < InXP; i++)
            {
                NeNulP.Add(0);
            }
            foreach (double Ch in Data)
            {
                if (Ch <= 0)
                {
                    NeNulP[Sh - 1] = NeNulP[Sh - 1] + 1;
                }
                if (Sh == InXP)
                {
                    Sh = 1;
                }
                else
                {
                    Sh = Sh + 1;
                }
            }
            if (Data.Count >= InXP)
            {
                if (Data.Count < InXP * 2)
                {
                    return NeNulP.Max() * 2;
                }
                return NeNulP.Max();
            }
            return NeNulP.Max();
        }
        /// <summary>
        /// Counts values different from zero, so negative values count as nonzero.
        /// </summary>
        public Int32 NotNulDataCount(List<double> Data)
        {
            Int32 NotNulCount = 0;
            foreach (double Ch in Data)
            {
                if (Ch != 0)
                {
                    NotNulCount++;
                }
            }
            return NotNulCount;
        }
        /// <summary>
        /// Builds multiplicative seasonal indices from Data's deviation from its linear trend.
        /// Returns one cycle of them, plus a forecast that repeats them by season position.
        /// </summary>
        public SesResults SesonsForecast(List<double> Data, Int32 Fper, Int32 InXP)
        {
            if (InXP == 0) // Если период интегрирования информации не указан - ищем оптимальный период
            {
                InXP = AvtoInXPSes(Data);
            }
            List<double> SesTrendLineNew = new List<double>();
            List<double> Ses = new List<double>();
            List<double> Forecast = new List<double>();
            SesTrendLineNew = SesTrendLine(Data, InXP, AdditivityMultiplicativity.Multiplication);
            SesTrendLineNew.AddRange(SesTrendLineNew); // Увеличиваем расчетную псевдо - линию SesTrendLine на один цикл InXP  для прогноза
            // NomerPeriod is the largest multiple of InXP not above Data.Count, since the division
            // is integer. NPX then runs 0..InXP-1, so Ses holds the indices in position order.
            var NomerPeriod = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(Data.Count / InXP))) * InXP;
            for (int Period = NomerPeriod; Period < NomerPeriod + InXP; Period++)
            {
                var NPX = Period - InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble(Period / InXP)));
                Ses.Add(SesTrendLineNew[NPX]);
            }
            // Each forecast period takes the index of its position modulo InXP: with 30 points and
            // InXP 12 the first forecast uses index 6.
            for (int Period = Data.Count(); Period < Data.Count() + Fper; Period++)
            {
                var NPX = Period - InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble(Period / InXP)));
                Forecast.Add(SesTrendLineNew[NPX]);
            }
            return new SesResults(Ses, Forecast, InXP);
        }
        /// <summary>
        /// Each value is divided by (multiplicative) or reduced by (additive) the linear trend. The
        /// results are averaged per season position across cycles, then rescaled so the indices
        /// average 1 or 0.
        /// </summary>
        public List<double> SesTrendLine(List<double> Data, Int32 InXP, AdditivityMultiplicativity additivityMultiplicativity)
        {
            List<double> Trend = new List<double>();
            List<double> ObshiyRaschet = new List<double>();
            List<double> SesTrendLineNew = new List<double>();
            Int32 Time = Data.Count(); // Количество данных
            Trend = TrendHelper.TrendLine(Data); // Находим расчетную линию линейного тренда 
            if (Time >= InXP)
            {
                for (Int32 shag = 0; shag < Time; shag++)
                {
                    if (additivityMultiplicativity == AdditivityMultiplicativity.Multiplication)
                    {
                        // A zero or negative trend value yields a ratio of 0 instead of a
                        // division.
                        if (Trend[shag] <= 0)
                            ObshiyRaschet.Add(0);
                        else
                            ObshiyRaschet.Add(Data[shag] / Trend[shag]);
                    }
                    else
                    {
                        ObshiyRaschet.Add(Data[shag] - Trend[shag]);
                    }
                }
                for (int shag = 0; shag < InXP; shag++)
                {
                    List<double> ListAvg = new List<double>();
                    for (var j = shag; j < Time; j = j + InXP) // Идем с шагом InXP 
                    {
                        ListAvg.Add(ObshiyRaschet[j]);
                    }
                    SesTrendLineNew.Add(ListAvg.Average());
                }
                // Multiplicative example: averages 1.2, 0.8 and 1.3 have mean 1.1, giving about
                // 1.09, 0.73 and 1.18. A mean of exactly 0 leaves the indices unscaled.
                var AVG_SesTrendLine = SesTrendLineNew.Average();
                if (AVG_SesTrendLine != 0)
                {
                    if (additivityMultiplicativity == AdditivityMultiplicativity.Multiplication)
                    {
                        for (int shag = 0; shag < InXP; shag++)
                        {
                            SesTrendLineNew[shag] = SesTrendLineNew[shag] / AVG_SesTrendLine;
                        }
                    }
                    else
                    {
                        for (int shag = 0; shag < InXP; shag++)
                        {
                            SesTrendLineNew[shag] = SesTrendLineNew[shag] - AVG_SesTrendLine;
                        }
                    }
                }
            }
            else
            {
                // With less than one cycle of data the indices are neutral: all 1 when
                // multiplicative, all 0 when additive.
                for (int shag = 0; shag < InXP; shag++)
                {
                    if (additivityMultiplicativity == AdditivityMultiplicativity.Multiplication)
                    {
                        SesTrendLineNew.Add(1);
                    }
                    else
                    {
                        SesTrendLineNew.Add(0);
                    }
                }
            }
            return SesTrendLineNew;
        }
        /// <summary>
        /// Compares each point with the mean of the Shag1 values just before it, Shag1 being Shag
        /// capped at InXP. The result is a ratio when M1Ad2 is 1 and a difference otherwise; output
        /// length equals SesData's.
        /// </summary>
        public List<double> SesMA(List<double> SesData, Int32 InXP, Int32 Shag, Int32 M1Ad2)
        {
            Int32 Time = SesData.Count();
            List<double> ListAvg = new List<double>();
            List<double> SesDataM = new List<double>();
            int Shag1 = InXP; // Если шаг не меньше периода интегрирования, усредняем период интегрирования
            if (Shag > InXP)
                Shag1 = InXP;
            else
                Shag1 = Shag;
            for (int i = 0; i < Time; i++)
            {
                ListAvg.Clear();
                for (int iSh = i - 1; iSh >= i - Shag1; iSh--) // Будем ставить на первое место старые значения, на последнее - новые (последние по времени)
                {
                    // The window wraps to the end: with Shag1 3 at i = 1 it takes index 0, then
                    // Time-1 and Time-2.
                    if (iSh < 0)
                    {
                        ListAvg.Add(SesData[Time + iSh]);
                    }
                    else
                        ListAvg.Add(SesData[iSh]);
                }
                // A window summing to zero gives 0 for that point. This includes the empty window
                // when Shag1 is 0 or less.
                if (ListAvg.Sum() == 0)
                {
                    SesDataM.Add(0);
                    continue;
                }
                if (M1Ad2 == 1)
                    SesDataM.Add(SesData[i] / ListAvg.Average());
                else
                    SesDataM.Add(SesData[i] - ListAvg.Average());
            }
            return SesDataM;
        }
    }
}
