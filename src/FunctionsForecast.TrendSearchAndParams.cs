/*
 * Chooses trend-model parameters by back-testing and then builds the final trend forecast; also
 * declares private parameter structs and a helper that records a model with its in-sample
 * accuracy. TrendAvto fills in InXP when it is 0 and calls TrendTest with a 20% hold-out.
 * TrendTest splits the series with SlicedTestData.Slice and back-tests every
 * TrendIndex/LogakaTrend pair with TrendMod on the earlier part. It scores each forecast against
 * the held-out tail with TochnostHelper, then ranks candidates by one metric per pass until a
 * full-length forecast passes a check.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace F4_PRO
{
    public partial class FunctionsForecast
    {
        /// <summary>
        /// Sigma is passed through to TrendMod unchanged, and the returned result always comes from
        /// a final TrendMod call on the whole Data with horizon Fper.
        /// </summary>
        public ForecastResults TrendTest(List<double> Data, int Fper, int InXP, double TestOtrezok, double Sigma)
        {
            var Data1 = SlicedTestData.Slice(Data, TestOtrezok);

            List<TrendParamForecast> TrendInXPParams = new List<TrendParamForecast>();

            // TrendIndex 1..2 times LogakaTrend 1..2 gives 4 candidates in the order (1,1), (1,2),
            // (2,1), (2,2), so ItCount is 4 and bounds the retry loop.
            for (var i = 1; i <= 2; i++)
            {
                for (var j = 1; j <= 2; j++)
                {
                    TrendInXPParams.Add(new TrendParamForecast { TrendIndex = i, LogakaTrend = j });
                }
            }


            int ItCount = TrendInXPParams.Count;
            var iMin = 0;
            // AsOrdered keeps model[k] aligned with TrendInXPParams[k]; the loop below relies on
            // this because iCounter and Exclude identify candidates by that index. Each candidate
            // asks TrendMod for TestDataLength steps from NewData, so the forecast is scored
            // against TestData point by point.
            var model = TrendInXPParams
                .AsParallel().AsOrdered()
                .Select(Params =>
                {
                    var TestForecast = TrendMod(Data1.NewData, Params.TrendIndex, Params.LogakaTrend, Data1.TestDataLength, InXP, Sigma).Forecast;

                    return new
                    {
                        Params,
                        tochAv = TochnostHelper.TochnostModeli2(Data1.TestData, TestForecast, 0),
                        amape = TochnostHelper.AMAPE(Data1.TestData, TestForecast),
                        mad = TochnostHelper.MAD(Data1.TestData, TestForecast),
                        mse = TochnostHelper.MSE(Data1.TestData, TestForecast),
                        ForecastChecker = ForecastChecker(Data1.NewData, TestForecast, InXP, 3, Data1.TestData)
                    };
                }) //Тестируем с разными параметрами
                .ToArray();

            int iCounter = 0;


            // The running best starts from candidate 0's scores, so another candidate wins only by
            // strictly beating the current best on the pass's metric; ties keep the earlier one.
            var tochAv = model[0].tochAv; //Точность модели
            var amape = model[0].amape; //Точность модели
            var mad = model[0].mad; //Точность модели
            var mse = model[0].mse; //Точность модели
            // This sigma is the fixed value handed to ForecastChecker for the full forecast,
            // separate from the Sigma parameter, which only goes to TrendMod.
            double sigma = 3;
            var TrendIndexTested = model[0].Params.TrendIndex;
            var Logaka = model[0].Params.LogakaTrend;
            HashSet<int> Exclude = new HashSet<int>();
            var iPare = 1;
            var TochnostIterr = 1;
            // iPare picks the metric for each pass: 1 highest TochnostModeli2, 2 lowest MSE, 3
            // lowest MAD, 4 lowest AMAPE. After a failed check the pass moves to the next metric,
            // or stays on 4 once there; it also excludes the chosen index and resets the best to
            // candidate 0. TochnostIterr starts at 1 and rises on each failure, so at most 4
            // passes run and the fourth failure ends the loop.
            while (true)
            {
                if (iPare == 5) { iPare = 1; }

                foreach (var item in model)
                {
                    // A candidate is skipped when its hold-out accuracy is exactly 0, when an
                    // earlier pass already rejected its index, or when its back-test forecast
                    // failed ForecastChecker.
                    if (item.tochAv != 0 && !Exclude.Contains(iCounter) && item.ForecastChecker)
                    {
                        if (iPare == 2 && mse > item.mse)
                        {
                            Logaka = item.Params.LogakaTrend;
                            TrendIndexTested = item.Params.TrendIndex;
                            mse = item.mse;
                            tochAv = item.tochAv;
                            amape = item.amape;
                            mad = item.mad;
                            iMin = iCounter;
                        }
                        else if (iPare == 3 && mad > item.mad)
                        {
                            Logaka = item.Params.LogakaTrend;
                            TrendIndexTested = item.Params.TrendIndex;
                            mse = item.mse;
                            tochAv = item.tochAv;
                            amape = item.amape;
                            mad = item.mad;
                            iMin = iCounter;
                        }
                        else if (iPare == 1 && tochAv < item.tochAv)
                        {
                            Logaka = item.Params.LogakaTrend;
                            TrendIndexTested = item.Params.TrendIndex;
                            mse = item.mse;
                            tochAv = item.tochAv;
                            amape = item.amape;
                            mad = item.mad;
                            iMin = iCounter;
                        }
                        else if (iPare == 4 && amape > item.amape)
                        {
                            Logaka = item.Params.LogakaTrend;
                            TrendIndexTested = item.Params.TrendIndex;
                            mse = item.mse;
                            tochAv = item.tochAv;
                            amape = item.amape;
                            mad = item.mad;
                            iMin = iCounter;
                        }
                    }
                    // iCounter advances for every item, skipped or not, so it always equals the
                    // item's index in model.
                    iCounter++;
                }


                // Rebuilds the chosen pair on the whole series with the real horizon Fper, so the
                // check judges the actual forecast rather than the back-test.
                var TestResult = TrendMod(Data, TrendIndexTested, Logaka, Fper, InXP, Sigma); //Строим модель для группы с лучшими параметрами

                if (iPare == 4)
                {
                    // On the AMAPE pass the full forecast is judged by ForecastCheckerMinus; the
                    // other passes use ForecastChecker with sigma 3 against the held-out tail.
                    if (ForecastCheckerMinus(TestResult.Forecast))
                        break;
                    iCounter = 0;
                    mse = model[iCounter].mse; //Точность модели
                    tochAv = model[iCounter].tochAv; //Точность модели
                    amape = model[iCounter].amape; //Точность модели
                    mad = model[iCounter].mad; //Точность модели
                    // If no candidate beat candidate 0 in this pass, iMin is still 0, so candidate
                    // 0 is the one excluded.
                    Exclude.Add(iMin);
                    TrendIndexTested = model[iCounter].Params.TrendIndex;
                    Logaka = model[iCounter].Params.LogakaTrend;
                    iMin = iCounter;
                    iPare = 4;
                    TochnostIterr++;
                    if (TochnostIterr > ItCount)
                        break;
                }
                else
                {
                    if (ForecastChecker(Data, TestResult.Forecast, InXP, sigma, Data1.TestData))
                        break;
                    iCounter = 0;
                    mse = model[iCounter].mse; //Точность модели
                    tochAv = model[iCounter].tochAv; //Точность модели
                    amape = model[iCounter].amape; //Точность модели
                    mad = model[iCounter].mad; //Точность модели
                    Exclude.Add(iMin);
                    TrendIndexTested = model[iCounter].Params.TrendIndex;
                    Logaka = model[iCounter].Params.LogakaTrend;
                    iMin = iCounter;
                    iPare++;
                    TochnostIterr++;
                    if (TochnostIterr > ItCount)
                        break;
                }
            }
            // After a successful break this recomputes the accepted forecast. When the retry limit
            // ends the loop, the pair has just been reset to candidate 0, so candidate 0's
            // parameters are returned whatever its check gave.
            return TrendMod(Data, TrendIndexTested, Logaka, Fper, InXP, Sigma); //Строим модель для группы с лучшими параметрами
        }

        public ForecastResults TrendAvto(List<double> Data, int Fper, int InXP, double Sigma)
        {
            if (InXP == 0)
            {
                // AvtoInXPSes receives a copy made by ToList, not the caller's list.
                InXP = AvtoInXPSes(Data.ToList());
            }

            // With 50 points, a 0.2 share holds out the last 10 and back-tests on the first 40.
            double testOtrezok = 0.2;
            return TrendTest(Data, Fper, InXP, testOtrezok, Sigma);
        }
        private struct MAParam
        {
            public int Shag;
            public int TrendIndex;
            public int M1Ad2;
        }
        private struct TrendParam
        {
            public int TrendIndex;
            public int LogakaTrend;
            public int M1Ad2;
        }
        /// <summary>
        /// One TrendIndex/LogakaTrend candidate in TrendTest's search grid.
        /// </summary>
        private struct TrendParamForecast
        {
            public int TrendIndex;
            public int LogakaTrend;
        }
        private struct KoeficientHolt
        {
            public int k;
            public int b;
        }
        private struct KoeficientHoltVinters
        {
            public int k;
            public int b;
            public int y;
            public int M1Ad2;
        }
        private struct MPStruct
        {
            public int FPer;
            public int NomPer;
            public double forecast;
            public List<double> DataLA;
            public int Count;
        }

        public List<double> ViravMassiv = new List<double>();
        public List<double> SglagMassiv = new List<double>();

        private struct CCouple
        {
            public double Value;
            public int Count;
        }
        private struct CCouple2
        {
            public double Value1;
            public double Value2;
        }
        private struct SesonInXP
        {
            public int iCickl;
            public List<double> Diviation;
            public List<double> Razmah;
            public double SumD;
            public double Sum2D;
            public double AvgD;
            public double RazmahError;
            public double Tochnost2;
        }
        private struct SesonInXPCorel
        {
            public int iCickl;
            public List<double> CorrelationCoeff;
            public double AvgCorrel;
            public double Mediana;
        }
        /// <summary>
        /// Mutable struct with the same values as ForecastResults, minus CleanData and InXP.
        /// </summary>
        public struct BestModelParam
        {
            public List<double> TopBorder;

            public List<double> BottomBorder;

            public List<double> Model;

            public List<double> Forecast;

            public List<double> Trend;

            public List<double> Ses;

            public List<double> Sigma;

            public List<double> Koeff;

            public string ModelName;

            public int Param1;
            public int Param2;
            public int Param3;
            public int Param4;


            public double TochnostAv;
            public double AMAPE;
            public double MAD;
            public double MSE;
        }

        /// <summary>
        /// Appends one entry and returns the same list, so the caller's list changes too. The
        /// accuracy scores are recomputed from Model against Data as an in-sample fit, not copied
        /// from ForecastResults. Model must be at least as long as Data, because the metrics index
        /// Model at Data's positions.
        /// </summary>
        private static List<BestModelParam> AddNewModelParams(List<BestModelParam> ModelParam, ForecastResults ForecastResults, List<double> Data)
        {
            ModelParam.Add(new BestModelParam
            {
                Forecast = ForecastResults.Forecast,
                TopBorder = ForecastResults.TopBorder,
                BottomBorder = ForecastResults.BottomBorder,
                Model = ForecastResults.Model,
                Trend = ForecastResults.Trend,
                Ses = ForecastResults.Ses,
                Sigma = ForecastResults.Sigma,
                Koeff = ForecastResults.Koeff,
                ModelName = ForecastResults.ModelName,
                Param1 = ForecastResults.Param1,
                Param2 = ForecastResults.Param2,
                Param3 = ForecastResults.Param3,
                Param4 = ForecastResults.Param4,
                TochnostAv = TochnostHelper.TochnostModeli2(Data, ForecastResults.Model, 0),
                AMAPE = TochnostHelper.AMAPE(Data, ForecastResults.Model),
                MAD = TochnostHelper.MAD(Data, ForecastResults.Model),
                MSE = TochnostHelper.MSE(Data, ForecastResults.Model)
            });
            return ModelParam;
        }

    }
}
