/*
 * Fits and tunes trend forecasting models on a numeric series: Holt's linear exponential
 * smoothing, a double moving average, and a double moving average combined with seasonal factors.
 * Each model yields a ForecastResults with the forecast, the in-sample fit and upper and lower
 * bands built from Sigma3.GranSigma. Each Test method holds back the tail of the series through
 * SlicedTestData and scores every candidate parameter set on that tail with several accuracy
 * measures. It then rotates through those measures, refitting each winner on the whole series
 * until one passes ForecastChecker or ForecastCheckerMinus. Each Avto method calls its Test method
 * with a fixed hold-out fraction.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace F4_PRO
{
    public partial class FunctionsForecast
    {
        /// <summary>
        /// Tunes the HoltVinters model by calling HoltVintersTest on the held-back data once per
        /// candidate test-segment fraction, then choosing among those tuned parameter sets with the
        /// rotating search. It returns HoltVinters on the whole Data with the four parameters
        /// finally chosen.
        /// </summary>
        public ForecastResults HoltVintersTest2(List<double> Data, int Fper, int InXP, double TestOtrezok, double Sigma)
        {
            // NewData is the training head and TestData the held-back tail of TestDataLength
            // points. Every candidate forecasts exactly TestDataLength points, so its output lines
            // up point for point with TestData for scoring.
            SlicedTestData testData = SlicedTestData.Slice(Data, TestOtrezok);

            List<double> TestOtrStep = new List<double>();
            // Candidate fractions start at 0.05 and grow by 0.1 while they stay at or below 0.25.
            // The number of candidates, row, also caps how many search rounds run.
            for (double i = 0.05; i <= 0.25; i += 0.1)
            {
                TestOtrStep.Add(i);
            }
            int row = TestOtrStep.Count;

            // Each candidate is tuned on NewData only and scored against TestData. The search
            // below treats larger tochAv and smaller tochS, MAD and MSE as better. The array keeps
            // candidate order, so a position in it identifies a candidate for deletedIndexes.
            var forecastCheckResults = TestOtrStep.Select(TestOt =>
            {
                var forecast = HoltVintersTest(testData.NewData, testData.TestDataLength, InXP, TestOt, Sigma);
                return new
                {
                    forecast.Param1,
                    forecast.Param2,
                    forecast.Param3,
                    forecast.Param4,
                    TestOt,
                    tochAv = TochnostHelper.TochnostModeli2(testData.TestData, forecast.Forecast, 0),
                    tochS = TochnostHelper.TocnostModeliSum(testData.TestData, forecast.Forecast, 0),
                    mad = TochnostHelper.MAD(testData.TestData, forecast.Forecast),
                    mse = TochnostHelper.MSE(testData.TestData, forecast.Forecast),
                };
            }).ToArray();

            // The first candidate is the baseline. Each pass starts from its scores and
            // parameters, and a rival replaces it only by strictly beating the current best on
            // that pass's criterion.
            var firstResult = forecastCheckResults[0];
            double forecastCheck = firstResult.tochAv;
            double forecastCheckSum = firstResult.tochS;
            double mad = firstResult.mad;
            double mse = firstResult.mse;
            // This fixed multiplier goes to ForecastChecker for the full-series check. It is
            // independent of the Sigma argument, which is handed on to the models.
            double sigma = 3;
            

            double TestOtr = firstResult.TestOt;
            int k = firstResult.Param1;
            int b = firstResult.Param2;
            int y = firstResult.Param3;
            int M1Ad2 = firstResult.Param4;

            // index is the current item's position in forecastCheckResults during a pass.
            // bestIndex is the winner's position and stays 0 when nothing beats the baseline, so a
            // pass with no winner excludes the first candidate.
            int index = 0;
            int bestIndex = 0;
            // deletedIndexes holds the positions of winners whose full-series forecast was
            // rejected; later passes skip them. step picks the criterion (1 tochAv, 2 MSE, 3 MAD,
            // 4 tochS) and iter counts rounds.
            HashSet<int> deletedIndexes = new HashSet<int>();
            int step = 1;
            int iter = 1;

            // Each round finds one winner, forecasts the whole series with it, and either accepts
            // it or excludes it and moves on. For example, with three candidates at most three
            // rounds run; if all are rejected, the loop ends with the parameters reset to the
            // first candidate's.
            while (true)
            {
                // After criterion 4 the rotation wraps back to criterion 1.
                if (step == 5)
                {
                    step = 1;
                }

                // Находим элементы по заданному параметру (tochS или mse)
                foreach (var item in forecastCheckResults)
                {
                    // Candidates with a zero tochAv, or already rejected, are skipped. index still
                    // advances below, so positions stay aligned with the array.
                    if (item.tochAv != 0 && !deletedIndexes.Contains(index))
                    {
                        if (step == 2 && mse > item.mse)
                        {
                            k = item.Param1;
                            b = item.Param2;
                            y = item.Param3;
                            M1Ad2 = item.Param4;
                            mse = item.mse;
                            TestOtr = item.TestOt;
                            forecastCheck = item.tochAv;
                            forecastCheckSum = item.tochS;
                            mad = item.mad;
                            bestIndex = index;
                        }
                        else if (step == 3 && mad > item.mad)
                        {
                            k = item.Param1;
                            b = item.Param2;
                            y = item.Param3;
                            M1Ad2 = item.Param4;
                            mse = item.mse;
                            TestOtr = item.TestOt;
                            forecastCheck = item.tochAv;
                            forecastCheckSum = item.tochS;
                            mad = item.mad;
                            bestIndex = index;
                        }

                        else if (step == 1 && forecastCheck < item.tochAv)
                        {
                            k = item.Param1;
                            b = item.Param2;
                            y = item.Param3;
                            M1Ad2 = item.Param4;
                            mse = item.mse;
                            TestOtr = item.TestOt;
                            forecastCheck = item.tochAv;
                            forecastCheckSum = item.tochS;
                            mad = item.mad;
                            bestIndex = index;
                        }
                        else if (step == 4 && forecastCheckSum > item.tochS)
                        {
                            k = item.Param1;
                            b = item.Param2;
                            y = item.Param3;
                            M1Ad2 = item.Param4;
                            mse = item.mse;
                            TestOtr = item.TestOt;
                            forecastCheck = item.tochAv;
                            forecastCheckSum = item.tochS;
                            mad = item.mad;
                            bestIndex = index;
                        }
                    }

                    index++;
                }

                // The winner is refitted on the whole Data for Fper periods. Which check decides
                // acceptance depends on the current criterion.
                var forecast = HoltVinters(Data, k, b, y, Fper, InXP, M1Ad2, Sigma);
                if (step == 4)
                {
                    // On the tochS criterion, acceptance rests on ForecastCheckerMinus applied to
                    // the forecast values alone. Every other criterion uses ForecastChecker
                    // against Data and TestData with multiplier 3.
                    if (ForecastCheckerMinus(forecast.Forecast))
                        break;
                    // On rejection, the baseline scores and parameters are restored so the next
                    // pass compares against the first candidate again, and the winner's position
                    // is excluded.
                    index = 0;
                    mse = firstResult.mse;
                    forecastCheck = firstResult.tochAv;
                    forecastCheckSum = firstResult.tochS;
                    mad = firstResult.mad;
                    deletedIndexes.Add(bestIndex);
                    k = firstResult.Param1;
                    b = firstResult.Param2;
                    y = firstResult.Param3;
                    M1Ad2 = firstResult.Param4;
                    bestIndex = 0;


                    step++;
                    iter++;
                    // With iter starting at 1, this allows exactly row rounds; for example, row =
                    // 3 breaks after the third rejection.
                    if (iter > row)
                        break;
                }
                else
                {
                    if (ForecastChecker(Data, forecast.Forecast, InXP, sigma, testData.TestData))
                        break;
                    index = 0;
                    mse = firstResult.mse;
                    forecastCheck = firstResult.tochAv;
                    forecastCheckSum = firstResult.tochS;
                    mad = firstResult.mad;
                    deletedIndexes.Add(bestIndex);
                    k = firstResult.Param1;
                    b = firstResult.Param2;
                    y = firstResult.Param3;
                    M1Ad2 = firstResult.Param4;
                    bestIndex = 0;
                    step++;
                    iter++;
                    if (iter > row)
                        break;
                }

            }

            // The model is rebuilt from the chosen parameters rather than reusing the loop's
            // forecast. The same code path thus serves an accepted winner and the exhausted case,
            // which falls back to the first candidate.
            return HoltVinters(Data, k, b, y, Fper, InXP, M1Ad2, Sigma);
        }

        /// <summary>
        /// Runs HoltVintersTest2 with 0.04 as the hold-out fraction.
        /// </summary>
        public ForecastResults HoltVintersAvto2(List<double> Data, int Fper, int InXP, double Sigma)
        {

            double TestOtrezok = 0.04;
            return HoltVintersTest2(Data, Fper, InXP, TestOtrezok, Sigma);

        }


        /// <summary>
        /// Stores k and b in the KHV and BHV fields.
        /// </summary>
        public void KoefH(int k, int b)
        {
            KHV = k;
            BHV = b;
        }

        /// <summary>
        /// Fits Holt's linear exponential smoothing with level weight k/10 and trend weight b/100;
        /// for example, k = 3 and b = 5 give 0.3 and 0.05. It then extrapolates the last level and
        /// trend Fper periods ahead. Each band adds or subtracts the GranSigma value for that
        /// forecast's position within the InXP cycle.
        /// </summary>
        public ForecastResults ExponHolt(List<double> Data, int k, int b, int Fper, int InXP, double Sigma)
        {
            List<double> Ft = new List<double>();
            List<double> At = new List<double>();
            List<double> Tt = new List<double>();
            List<double> DataAD = new List<double>();
            List<double> FtList = new List<double>();
            List<double> SigmaList = new List<double>();
            List<double> SigmaListU = new List<double>();
            List<double> SigmaListL = new List<double>();
            List<double> temp = new List<double>();

            int n = Data.Count;
            // temp keeps the real weights derived from the integer codes, so the koeff output
            // reports 0.3 rather than 3.
            double a = (double) k / 10;
            double bb = (double) b / 100;
            temp.Add(a);
            temp.Add(bb);

            for (int i = 0; i < n; i++)
            {
                // The first point seeds the level with Data[0] and the trend with zero. DataAD
                // gets two entries here, so every later DataAD[t] equals At[t-1] + Tt[t-1], the
                // one-step-ahead estimate made before Data[t] is seen. DataAD therefore ends with
                // n + 1 values.
                if (i == 0)
                {
                    At.Add(Data[i]); //A(t)
                    Tt.Add(0); // T(t)
                    DataAD.Add(Data[i]);
                    DataAD.Add(At[i] + Tt[i]);
                }
                else
                {
                    // The level blends the new observation with the previous level plus trend: a =
                    // 0.3, Data[i] = 110, At[i-1] = 100 and Tt[i-1] = 2 give 33 + 71.4 = 104.4.
                    // The trend line then needs this new At[i], so the order matters: bb = 0.05
                    // gives 0.05*4.4 + 0.95*2 = 2.12.
                    At.Add(a * Data[i] + (1 - a) * (At[i - 1] + Tt[i - 1]));
                    Tt.Add(bb * (At[i] - At[i - 1]) + (1 - bb) * Tt[i - 1]); // T(t)
                    DataAD.Add(At[i] + Tt[i]);
                }
            }

            // GranSigma compares the series with the shifted fit. The forecast loop reads its
            // result by position within the InXP cycle, so the result must hold at least InXP
            // values.
            SigmaList = Sigma3.GranSigma(Data, DataAD, InXP, Sigma).ToList();

            for (int i = 0; i < Fper; i++)
            {
                // The forecast h = i + 1 periods ahead is the last level plus h times the last
                // trend; At = 104.4 and Tt = 2.12 give 106.52, 108.64, and so on. Tt is extended
                // with h times the last trend, so it ends with n fitted values followed by Fper
                // cumulative increments.
                Ft.Add(At[n - 1] + (i + 1) * Tt[n - 1]);
                Tt.Add((i + 1) * Tt[n - 1]);
                // numIndex equals (n + i) modulo InXP, because (n + i) / InXP is already integer
                // division before the conversion; for example, n = 14, InXP = 12 and i = 0 give 2.
                // An InXP of zero throws DivideByZeroException.
                int numIndex = (n + i) - (InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble((n + i) / InXP))));
                SigmaListU.Add(Ft[i] + SigmaList[numIndex]);
                SigmaListL.Add(Ft[i] - SigmaList[numIndex]);
                // The ses output gets one zero per forecast period, because this model computes no
                // seasonal component.
                FtList.Add(0);
            }
            return new ForecastResults(
                forecast: Ft,
                topBorder: SigmaListU,
                bottomBorder: SigmaListL,
                model: DataAD,
                trend: Tt,
                ses: FtList,
                sigma: SigmaList,
                koeff: temp,
                modelname: "H",
                param1: k,
                param2: b,
                param3: 0,
                param4: 0,
                InXP: InXP
            );
        }

        /// <summary>
        /// Tunes ExponHolt over a grid of k from 1 to 9 and b = 1, 5, ..., 37, which gives 9 × 10 =
        /// 90 pairs and row = 90. Each pair's forecast of the held-back tail is scored, and then
        /// the rotating search runs. Pairs whose test forecast fails ForecastChecker never compete.
        /// </summary>
        public ForecastResults ExponHoltTest(List<double> Data, int Fper, int InXP, double TestOtrezok, double Sigma)
        {
            SlicedTestData testData = SlicedTestData.Slice(Data, TestOtrezok);
            List<KoeficientHolt> Koeficients = new List<KoeficientHolt>();

            for (int ki = 1; ki < 10; ki++)
            {
                for (int bi = 1; bi < 40; bi += 4)
                {
                    Koeficients.Add(new KoeficientHolt
                    {
                        k = ki,
                        b = bi,
                    });
                }
            }

            // Параллельная обработка покомпонентно
            int row = Koeficients.Count;

            // AsOrdered keeps results in Koeficients order despite parallel execution, and the
            // positions stored in deletedIndexes rely on that. ExponHolt, the accuracy helpers and
            // ForecastChecker run on several threads at once here. ForecastChecker checks against
            // NewData with multiplier 3.0.
            var forecastCheckResults = Koeficients.AsParallel().AsOrdered().Select(koef =>
            {
                var forecast = ExponHolt(testData.NewData, koef.k, koef.b, testData.TestDataLength, InXP, Sigma);
                return new
                {
                    koef, // Передаем объект koef целиком
                    tochAv = TochnostHelper.TochnostModeli2(testData.TestData, forecast.Forecast, 0),
                    amape = TochnostHelper.AMAPE(testData.TestData, forecast.Forecast),
                    mad = TochnostHelper.MAD(testData.TestData, forecast.Forecast),
                    mse = TochnostHelper.MSE(testData.TestData, forecast.Forecast),
                    ForecastChecker = ForecastChecker(testData.NewData, forecast.Forecast, InXP, 3.0, testData.TestData)
                };
            }).ToArray();

            // As in HoltVintersTest2, the first pair is the baseline, but here the fourth
            // criterion minimises AMAPE instead of tochS.
            var firstResult = forecastCheckResults[0];
            double forecastCheck = firstResult.tochAv;
            double forecastCheck2 = firstResult.amape;
            double mad = firstResult.mad;
            double mse = firstResult.mse;
            double sigma = 3;

            int k = firstResult.koef.k;
            int b = firstResult.koef.b;

            int index = 0;
            int bestIndex = 0;
            HashSet<int> deletedIndexes = new HashSet<int>();
            int step = 1;
            int iter = 1;

            while (true)
            {
                if (step == 5)
                {
                    step = 1;
                }

                // Находим элементы по заданному параметру (tochS или mse)
                foreach (var item in forecastCheckResults)
                {
                    // A rival must also have passed ForecastChecker on its test forecast. The
                    // baseline itself is not filtered, so its scores stay the bar even if it
                    // failed that check.
                    if (item.tochAv != 0 && !deletedIndexes.Contains(index) && item.ForecastChecker)
                    {
                        if (step == 2 && mse > item.mse)
                        {
                            k = item.koef.k;
                            b = item.koef.b;
                            mse = item.mse;
                            forecastCheck = item.tochAv;
                            forecastCheck2 = item.amape;
                            mad = item.mad;
                            
                            bestIndex = index;
                        }
                        
                        else if (step == 3 && mad > item.mad)
                        {
                            k = item.koef.k;
                            b = item.koef.b;
                            mse = item.mse;
                            forecastCheck = item.tochAv;
                            forecastCheck2 = item.amape;
                            mad = item.mad;
                            
                            bestIndex = index;
                        }
                        
                        else if (step == 1 && forecastCheck < item.tochAv)
                        {
                            k = item.koef.k;
                            b = item.koef.b;
                            mse = item.mse;
                            forecastCheck = item.tochAv;
                            forecastCheck2 = item.amape;
                            mad = item.mad;
                            
                            bestIndex = index;
                        }
                        else if (step == 4 && forecastCheck2 > item.amape)
                        {
                            k = item.koef.k;
                            b = item.koef.b;
                            mse = item.mse;
                            forecastCheck = item.tochAv;
                            forecastCheck2 = item.amape;
                            mad = item.mad;
                            
                            bestIndex = index;
                        }
                    }

                    index++;
                }

                // The chosen pair is refitted on the whole Data. Acceptance follows the same split
                // as HoltVintersTest2: ForecastCheckerMinus on the AMAPE criterion,
                // ForecastChecker otherwise.
                var forecast = ExponHolt(Data, k, b, Fper, InXP, Sigma);
                if (step == 4)
                {
                    if (ForecastCheckerMinus(forecast.Forecast))
                        break;
                    index = 0;
                    mse = firstResult.mse;
                    forecastCheck = firstResult.tochAv;
                    forecastCheck2 = firstResult.amape;
                    mad = firstResult.mad;
                    deletedIndexes.Add(bestIndex);
                    k = firstResult.koef.k;
                    b = firstResult.koef.b;
                    bestIndex = 0;


                    // step is held at 4 here, so once the rotation reaches AMAPE, every remaining
                    // round uses AMAPE and ForecastCheckerMinus instead of wrapping back to
                    // criterion 1.
                    step = 4;
                    iter++;
                    // At most 90 rounds run, one per grid pair.
                    if (iter > row)
                        break;
                }
                else
                {
                    if (ForecastChecker(Data, forecast.Forecast, InXP, sigma, testData.TestData))
                        break;
                    
                    index = 0;
                    mse = firstResult.mse;
                    forecastCheck = firstResult.tochAv;
                    forecastCheck2 = firstResult.amape;
                    mad = firstResult.mad;
                    deletedIndexes.Add(bestIndex);
                    k = firstResult.koef.k;
                    b = firstResult.koef.b;
                    bestIndex = 0;

                    step++;
                    iter++;
                    if (iter > row)
                        break;
                }
            }
            
            // The model is rebuilt with the final k and b, which are the first pair's values if
            // every round was rejected.
            return ExponHolt(Data, k, b, Fper, InXP, Sigma);
        }

        /// <summary>
        /// Runs ExponHoltTest with 0.3 as the hold-out fraction.
        /// </summary>
        public ForecastResults ExponHoltAvto(List<double> Data, int Fper, int InXP, double Sigma)
        {
            double TestOtrezok = 0.3;
            return ExponHoltTest(Data, Fper, InXP, TestOtrezok, Sigma);
        }

        /// <summary>
        /// Builds a double moving average series over row + Fper points. step1 is the mean of the
        /// Shag values before each point, step2 is the same mean taken over step1, the level is A =
        /// 2*step1 - step2 and the slope is B = 2/(Shag - 1)*(step1 - step2). In-sample entries are
        /// A[i] + B[i]; later ones extend the level and slope at row - 1.
        /// </summary>
        public List<double> MA2Mod(List<double> Data, int Shag, int Fper)
        {
            List<double> step1 = new List<double>();
            List<double> step2 = new List<double>();
            List<double> A = new List<double>();
            List<double> B = new List<double>();
            List<double> ForecastDataModel = new List<double>();
            int row = Data.Count();
            int i, count;
            double sum;
            int j;

            for (i = 0; i < row + Fper; i++)
            {
                count = 0;
                sum = 0;
                // The window covers the Shag positions before i, not i itself, and positions at or
                // below 0 reuse Data[0]. For example, Shag = 3 and i = 1 average Data[0] three
                // times, while i = 4 averages Data[1] to Data[3]. Past the data, the window reads
                // step1's own earlier averages.
                for (j = (i - Shag); j < i; j++)
                {
                    if (j > 0)
                    {
                        if (j < row)
                            sum = sum + Data[j];
                        else
                            sum = sum + step1[j];
                    }
                    else
                        sum = sum + Data[0];
                    // count always ends at Shag, so the zero branches below apply only when Shag
                    // is zero or negative.
                    count = count + 1;
                }
                // Both branches add the same mean; splitting at row does not change the value.
                if (i < row)
                {
                    if (count == 0)
                        step1.Add(0);
                    else
                        step1.Add(sum / (double)count);
                }
                else
                {
                    if (count == 0)
                        step1.Add(0);
                    else
                        step1.Add(sum / (double)count);

                }


            }

            // The second pass smooths step1 the same way, reading step2's own earlier values once
            // the window passes row.
            for (i = 0; i < row + Fper; i++)
            {
                count = 0;
                sum = 0;
                for (j = (i - Shag); j < i; j++)
                {
                    if (j > 0)
                    {
                        if (j < row)
                            sum = sum + step1[j];
                        else
                            sum = sum + step2[j];
                    }
                    else
                        sum = sum + step1[0];
                    count = count + 1;
                }
                if (i < row)
                {
                    if (count == 0)
                        step2.Add(0);
                    else
                        step2.Add(sum / (double)count);
                }
                else
                {
                    if (count == 0)
                        step2.Add(0);
                    else
                        step2.Add(sum / (double)count);

                }
            }
            // Shag must exceed 1. At Shag = 1 the slope factor divides by zero in double
            // arithmetic, which gives infinity or NaN rather than an exception. For example, Shag
            // = 3 with step1 = 10 and step2 = 9 gives A = 11 and B = 1.
            for (i = 1; i <= step2.Count; i++)
            {
                A.Add((step1[i - 1] * 2) - step2[i - 1]);
                B.Add((2.0 / ((double)Shag - 1)) * (step1[i - 1] - step2[i - 1]));
            }
            // count2 stays 1 in sample, so each fitted point is A[i] + B[i]. From row on, it
            // counts the horizon h = 1, 2, ... applied to A[row-1] and B[row-1]; A = 11 and B = 1
            // give 12, 13, and so on.
            int count2 = 1;
            for (i = 0; i < row + Fper; i++)
            {
                if (i >= row)
                {
                    ForecastDataModel.Add(A[row - 1] + (B[row - 1] * count2));
                    count2 = count2 + 1;
                }
                else
                {
                    ForecastDataModel.Add(A[i] + (B[i] * count2));
                }
            }

            return ForecastDataModel;
        }

        /// <summary>
        /// Runs the same double moving average as MA2Mod with the roles renamed: A and B are the
        /// two averages, step1 is the level and step2 the slope. It splits the output into the
        /// in-sample fit, the Fper forecast and both joined, and adds sigma bands indexed by
        /// position within the InXP cycle.
        /// </summary>
        public ForecastResults MA2For(List<double> Data, int Shag, int Fper, int InXP, double Sigma)
        {
            List<double> step1 = new List<double>();
            List<double> step2 = new List<double>();
            List<double> A = new List<double>();
            List<double> B = new List<double>();
            List<double> ForecastDataModel = new List<double>();
            List<double> ForecastDataModelAll = new List<double>();
            List<double> ForecastData = new List<double>();
            List<double> ForecastAP = new List<double>();
            List<double> SigmaList = new List<double>();
            List<double> SigmaListL = new List<double>();
            List<double> temp = new List<double>();

            // koeff records only Shag.
            temp.Add(Shag);
            int row = Data.Count();
            for (int i = 0; i < row + Fper; i++)
            {
                int count = 0;
                double sum = 0;
                for (int j = (i - Shag); j < i; j++)
                {
                    if (j > 0)
                    {
                        if (j < row)
                            sum = sum + Data[j];
                        else
                            sum = sum + A[j];
                    }
                    else
                        sum = sum + Data[0];
                    count = count + 1;
                }

                if (i < row)
                {
                    if (count == 0)
                        A.Add(0);
                    else
                        A.Add(sum / (double)count);
                }
                else
                {
                    if (count == 0)
                        A.Add(0);
                    else
                        A.Add(sum / (double)count);
                }
            }

            for (int i = 0; i < row + Fper; i++)
            {
                int count = 0;
                double sum = 0;
                for (int j = (i - Shag); j < i; j++)
                {
                    if (j > 0)
                    {
                        if (j < row)
                            sum = sum + A[j];
                        else
                            sum = sum + B[j];
                    }
                    else
                        sum = sum + A[0];
                    count = count + 1;
                }
                if (i < row)
                {
                    if (count == 0)
                        B.Add(0);
                    else
                        B.Add(sum / (double)count);
                }
                else
                {
                    if (count == 0)
                        B.Add(0);
                    else
                        B.Add(sum / (double)count);
                }
            }

            for (int i = 1; i <= B.Count; i++)
            {
                step1.Add((A[i - 1] * 2) - B[i - 1]);
                step2.Add((2.0 / ((double)Shag - 1)) * (A[i - 1] - B[i - 1]));
            }
            int count2 = 1;
            // ForecastDataModel receives the row fitted values and ForecastData the Fper forecast
            // values, while ForecastDataModelAll holds both in order.
            for (int i = 0; i < row + Fper; i++)
            {
                if (i >= row)
                {
                    ForecastData.Add(step1[row - 1] + (step2[row - 1] * count2));
                    ForecastDataModelAll.Add(step1[row - 1] + (step2[row - 1] * count2));
                    count2 = count2 + 1;
                }
                else
                {
                    ForecastDataModel.Add(step1[i] + (step2[i] * count2));
                    ForecastDataModelAll.Add(step1[i] + (step2[i] * count2));
                }
            }

            // Sigma is measured between Data and the in-sample fit only, and both have length row.
            SigmaList = Sigma3.GranSigma(Data, ForecastDataModel, InXP, Sigma).ToList();

            for (int i = 0; i < Fper; i++)
            {
                // numIndex is (row + i) modulo InXP; for example, row = 26 and InXP = 12 give 2,
                // 3, ... for successive forecast periods.
                int numIndex = (row + i) - (InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble((row + i) / InXP))));
                ForecastAP.Add(ForecastData[i] + SigmaList[numIndex]);
                SigmaListL.Add(ForecastData[i] - SigmaList[numIndex]);
            }

            // The result is tagged MA2, with Shag passed first among the three integer parameters
            // and the other two set to 0.
            return new ForecastResults(
                ForecastData,
                ForecastAP,
                SigmaListL,
                ForecastDataModel,
                ForecastDataModelAll,
                SigmaList,
                temp,
                "MA2",
                Shag,
                0,
                0,
                InXP
            );
        }

        /// <summary>
        /// Tunes Shag for MA2For. Candidate Shag values run from 2 up to half the training length,
        /// and the rotating search picks one whose full-series forecast passes the checks.
        /// </summary>
        public ForecastResults MA2Test(List<double> Data, int Fper, int InXP, double TestOtrezok, double Sigma)
        {
            SlicedTestData testData = SlicedTestData.Slice(Data, TestOtrezok);
            List<int> ShagList = new List<int>();
            int MaxShag = 2;
            // MaxShag becomes NewDataLength / 2 (integer division) only when NewDataLength exceeds
            // 4; otherwise only Shag = 2 is tried. For example, NewDataLength = 21 gives Shag 2 to
            // 10, which is nine candidates and row = 9.
            if (testData.NewDataLength > MaxShag * 2)
            {
                MaxShag = (testData.NewDataLength) / 2;
            }
            for (int i = 2; i <= MaxShag; i++)
            {
                ShagList.Add(i);            
            }
            int row = ShagList.Count;

            // Параллельная обработка покомпонентно
            var forecastCheckResults = ShagList.AsParallel().AsOrdered().Select(koef =>
            {
                // Each Shag value is fitted on NewData and forecasts TestDataLength points, so its
                // scores compare directly with TestData. AsOrdered keeps result positions matching
                // ShagList.
                var forecast = MA2For(testData.NewData, koef, testData.TestDataLength, InXP, Sigma);
                return new
                {
                    koef, // Передаем объект koef целиком
                    tochAv = TochnostHelper.TochnostModeli2(testData.TestData, forecast.Forecast, 0),
                    amape = TochnostHelper.AMAPE(testData.TestData, forecast.Forecast),
                    mad = TochnostHelper.MAD(testData.TestData, forecast.Forecast),
                    mse = TochnostHelper.MSE(testData.TestData, forecast.Forecast),
                    ForecastChecker = ForecastChecker(testData.NewData, forecast.Forecast, InXP, 3.0, testData.TestData)
                };
            }).ToArray();

            var firstResult = forecastCheckResults[0];
            double forecastCheck = firstResult.tochAv;
            double forecastCheck2 = firstResult.amape;
            double mad = firstResult.mad;
            double mse = firstResult.mse;
            double sigma = 3;

            int Shag = firstResult.koef;
            
            int index = 0;
            int bestIndex = 0;
            HashSet<int> deletedIndexes = new HashSet<int>();
            int step = 1;
            int iter = 1;

            while (true)
            {
                if (step == 5)
                {
                    step = 1;
                }

                // Находим элементы по заданному параметру (tochS или mse)
                foreach (var item in forecastCheckResults)
                {
                    // As in ExponHoltTest, a rival must be non-zero on tochAv, not yet rejected,
                    // and must have passed ForecastChecker on its test forecast.
                    if (item.tochAv != 0 && !deletedIndexes.Contains(index) && item.ForecastChecker)
                    {
                        if (step == 2 && mse > item.mse)
                        {
                            Shag = item.koef;
                            mse = item.mse;
                            forecastCheck = item.tochAv;
                            forecastCheck2 = item.amape;
                            mad = item.mad;
                            
                            bestIndex = index;
                        }
                        
                        else if (step == 3 && mad > item.mad)
                        {
                            Shag = item.koef;
                            mse = item.mse;
                            forecastCheck = item.tochAv;
                            forecastCheck2 = item.amape;
                            mad = item.mad;
                            
                            bestIndex = index;
                        }
                        
                        else if (step == 1 && forecastCheck < item.tochAv)
                        {
                            Shag = item.koef;
                            mse = item.mse;
                            forecastCheck = item.tochAv;
                            forecastCheck2 = item.amape;
                            mad = item.mad;
                            
                            bestIndex = index;
                        }
                        else if (step == 4 && forecastCheck2 > item.amape)
                        {
                            Shag = item.koef;
                            mse = item.mse;
                            forecastCheck = item.tochAv;
                            forecastCheck2 = item.amape;
                            mad = item.mad;
                            
                            bestIndex = index;
                        }
                    }

                    index++;
                }

                // The candidate Shag is refitted on the whole Data before the acceptance check.
                var forecast = MA2For(Data, Shag, Fper, InXP, Sigma);
                
                
                
                if (step == 4)
                {
                    if (ForecastCheckerMinus(forecast.Forecast))
                        break;
                    index = 0;
                    mse = firstResult.mse;
                    forecastCheck = firstResult.tochAv;
                    forecastCheck2 = firstResult.amape;
                    mad = firstResult.mad;

                    deletedIndexes.Add(bestIndex);
                    Shag = firstResult.koef;
                    bestIndex = 0;

                    // step is held at 4, so after the rotation first reaches AMAPE, every later
                    // round keeps using AMAPE and ForecastCheckerMinus.
                    step = 4;
                    iter++;
                    if (iter > row)
                        break;

                }
                else
                {
                    if (ForecastChecker(Data, forecast.Forecast, InXP, sigma, testData.TestData))
                        break;
                    
                    index = 0;
                    mse = firstResult.mse;
                    forecastCheck = firstResult.tochAv;
                    forecastCheck2 = firstResult.amape;
                    mad = firstResult.mad;

                    deletedIndexes.Add(bestIndex);
                    Shag = firstResult.koef;
                    bestIndex = 0;
                    step++;
                    iter++;
                    if (iter > row)
                        break;
                }
            }
           
            // The model is rebuilt with the final Shag, which is the first candidate's value if
            // every round was rejected.
            return MA2For(Data, Shag, Fper, InXP, Sigma);
        }

        /// <summary>
        /// Runs MA2Test with 0.3 as the hold-out fraction.
        /// </summary>
        public ForecastResults MA2Avto(List<double> Data, int Fper, int InXP, double Sigma)
        {
            double TestOtrezok = 0.3;
            return MA2Test(Data, Fper, InXP, TestOtrezok, Sigma);
        }

        /// <summary>
        /// Combines the MA2Mod trend with seasonal factors from DoubleMovingAverageSeasons. The
        /// factor for each point's position within the InXP cycle multiplies the trend when M1Ad2
        /// is 1 and is added to it otherwise. The in-sample seasonal fit feeds GranSigma, and the
        /// forecast applies the same factors to MA2Mod's extrapolated trend.
        /// </summary>
        public ForecastResults MA2SesMod(List<double> Data, int TrendIndex, int Shag, int Fper, int InXP, int M1Ad2,
            double Sigma)
        {
            List<double> D = new List<double>();
            List<double> ForecastData = new List<double>();
            List<double> DataAD = new List<double>();
            List<double> DataADSeason = new List<double>();
            List<double> SigmaList = new List<double>();
            List<double> SigmaListU = new List<double>();
            List<double> SigmaListL = new List<double>();
            List<double> temp = new List<double>();

            // koeff records TrendIndex, Shag and the mode M1Ad2, in that order.
            temp.Add(TrendIndex);
            temp.Add(Shag);
            temp.Add(M1Ad2);

            int row = Data.Count();

            // MA2Mod returns row + Fper values, so DataAD covers both the fit and the forecast
            // horizon; the second loop reads it from index row onward.
            DataAD = MA2Mod(Data, Shag, Fper).ToList();
            D = DoubleMovingAverageSeasons(Data, DataAD, InXP, Shag, M1Ad2);

            int numIndex = 0;
            for (int i = 0; i < Data.Count; i++)
            {
                // Below InXP the cycle position is i itself, which equals the modulo computed in
                // the other branch. D is indexed by cycle position, so it must hold at least InXP
                // factors.
                if (i < InXP)
                    numIndex = i;
                else
                    numIndex = i - (InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble(i / InXP))));
                // For example, a trend of 100 with factor 1.1 gives 110 in multiplicative mode,
                // while in additive mode a factor of 10 gives 110.
                if (M1Ad2 == 1)
                    DataADSeason.Add(DataAD[i] * D[numIndex]);
                else
                    DataADSeason.Add(DataAD[i] + D[numIndex]);
            }

            SigmaList = Sigma3.GranSigma(Data, DataADSeason, InXP, Sigma).ToList();
            int index = 0;
            // index counts forecast periods from 0, which keeps ForecastData and the bands aligned
            // while i runs over absolute positions row to row + Fper - 1.
            for (int i = row; i < row + Fper; i++)
            {
                // The cycle position continues from the data; for example, row = 26 and InXP = 12
                // give 2 for the first forecast period, which picks the same factor as positions
                // 2, 14 and 26.
                numIndex = i - (InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble(i / InXP))));
                if (M1Ad2 == 1)
                    ForecastData.Add(DataAD[i] * D[numIndex]);
                else
                    ForecastData.Add(DataAD[i] + D[numIndex]);

                SigmaListU.Add(ForecastData[index] + SigmaList[numIndex]);
                SigmaListL.Add(ForecastData[index] - SigmaList[numIndex]);

                index++;
            }

            // The trend output is the whole MA2Mod series, forecast part included, and ses holds
            // the seasonal factors.
            return new ForecastResults(
                forecast: ForecastData,
                topBorder: SigmaListU,
                bottomBorder: SigmaListL,
                model: DataADSeason,
                trend: DataAD,
                ses: D,
                sigma: SigmaList,
                koeff: temp,
                modelname: "MA2S",
                param1: TrendIndex,
                param2: Shag,
                param3: M1Ad2,
                param4: 0,
                InXP: InXP
            );
        }

        /// <summary>
        /// Tunes Shag and M1Ad2 for MA2SesMod. Each Shag from 2 up to half the training length is
        /// paired with multiplicative (1) and additive (2) seasonality, with TrendIndex fixed at 1.
        /// For example, NewDataLength = 21 gives Shag 2 to 10 and 18 candidates, so up to 18
        /// rounds.
        /// </summary>
        public ForecastResults MA2SesTest(List<double> Data, int Fper, int InXP, double TestOtrezok, double Sigma)
        {
            SlicedTestData testData = SlicedTestData.Slice(Data, TestOtrezok);
            List<MAParam> parameters = new List<MAParam>();
            int MaxShag = 2;
            if (testData.NewDataLength > MaxShag * 2)
            {
                MaxShag = (testData.NewDataLength) / 2;
            }
            for (int shagValue = 2; shagValue <= MaxShag; shagValue++)
            {
                for (int trendValue = 1; trendValue <= 1; trendValue++)
                {
                    for (int modeValue = 1; modeValue <= 2; modeValue++)
                    {
                        parameters.Add(new MAParam
                        {
                            Shag = shagValue,
                            TrendIndex = trendValue,
                            M1Ad2 = modeValue
                        });
                    }
                }
            }

            // Параллельная обработка покомпонентно
            int row = parameters.Count;

            // AsOrdered keeps result positions matching the parameters list, which deletedIndexes
            // depends on. Each candidate forecasts the held-back tail from NewData.
            var forecastCheckResults = parameters.AsParallel().AsOrdered().Select(Params =>
            {
                var forecast = MA2SesMod(testData.NewData, Params.TrendIndex, Params.Shag, testData.TestDataLength, InXP, Params.M1Ad2, Sigma);
                return new
                {         
                    Params,
                    tochAv = TochnostHelper.TochnostModeli2(testData.TestData, forecast.Forecast, 0),
                    amape = TochnostHelper.AMAPE(testData.TestData, forecast.Forecast),
                    mad = TochnostHelper.MAD(testData.TestData, forecast.Forecast),
                    mse = TochnostHelper.MSE(testData.TestData, forecast.Forecast),
                    ForecastChecker = ForecastChecker(testData.NewData, forecast.Forecast, InXP, 3.0, testData.TestData)
                };
            }).ToArray();

            var firstResult = forecastCheckResults[0];
            double forecastCheck = firstResult.tochAv;
            double forecastCheck2 = firstResult.amape;
            double mad = firstResult.mad;
            double mse = firstResult.mse;
            double sigma = 3;

            int Shag = firstResult.Params.Shag;
            int TrendIndex = firstResult.Params.TrendIndex;
            int M1Ad2 = firstResult.Params.M1Ad2;
            
            int index = 0;
            int bestIndex = 0;
            HashSet<int> deletedIndexes = new HashSet<int>();
            int step = 1;
            int iter = 1;

            while (true)
            {
                if (step == 5)
                {
                    step = 1;
                }

                // Находим элементы по заданному параметру (tochS или mse)
                foreach (var item in forecastCheckResults)
                {
                    // A rival must be non-zero on tochAv, not yet rejected, and must have passed
                    // ForecastChecker on its test forecast; the three parameters are always taken
                    // together from the winning item.
                    if (item.tochAv != 0 && !deletedIndexes.Contains(index) && item.ForecastChecker)
                    {
                        if (step == 2 && mse > item.mse)
                        {
                            Shag = item.Params.Shag;
                            TrendIndex = item.Params.TrendIndex;
                            M1Ad2 = item.Params.M1Ad2;
                            mse = item.mse;
                            forecastCheck = item.tochAv;
                            forecastCheck2 = item.amape;
                            mad = item.mad;
                            
                            bestIndex = index;
                        }
                        
                        else if (step == 3 && mad > item.mad)
                        {
                            Shag = item.Params.Shag;
                            TrendIndex = item.Params.TrendIndex;
                            M1Ad2 = item.Params.M1Ad2;
                            mse = item.mse;
                            forecastCheck = item.tochAv;
                            forecastCheck2 = item.amape;
                            mad = item.mad;
                            
                            bestIndex = index;
                        }
                        
                        else if (step == 1 && forecastCheck < item.tochAv)
                        {
                            Shag = item.Params.Shag;
                            TrendIndex = item.Params.TrendIndex;
                            M1Ad2 = item.Params.M1Ad2;
                            mse = item.mse;
                            forecastCheck = item.tochAv;
                            forecastCheck2 = item.amape;
                            mad = item.mad; 
                            
                            bestIndex = index;
                        }
                        
                        
                        else if (step == 4 && forecastCheck2 > item.amape)
                        {
                            Shag = item.Params.Shag;
                            TrendIndex = item.Params.TrendIndex;
                            M1Ad2 = item.Params.M1Ad2;
                            mse = item.mse;
                            forecastCheck = item.tochAv;
                            forecastCheck2 = item.amape;
                            mad = item.mad;
                            
                            bestIndex = index;
                        }
                    }

                    index++;
                }

                // The winning combination is refitted on the whole Data before the acceptance
                // check.
                var forecast = MA2SesMod(Data, TrendIndex, Shag, Fper, InXP, M1Ad2, Sigma);
                if (step == 4)
                {
                    if (ForecastCheckerMinus(forecast.Forecast))
                        break;
                    index = 0;
                    mse = firstResult.mse;
                    forecastCheck = firstResult.tochAv;
                    forecastCheck2 = firstResult.amape;
                    mad = firstResult.mad;
                    
                    deletedIndexes.Add(bestIndex);
                    Shag = firstResult.Params.Shag;
                    TrendIndex = firstResult.Params.TrendIndex;
                    M1Ad2 = firstResult.Params.M1Ad2;
                    bestIndex = 0;

                    // step is held at 4, so after AMAPE is first reached, every remaining round
                    // uses AMAPE and ForecastCheckerMinus.
                    step = 4;
                    iter++;
                    if (iter > row)
                        break;
                }
                else
                {
                    if (ForecastChecker(Data, forecast.Forecast, InXP, sigma, testData.TestData))
                        break;
                    
                    
                    index = 0;
                    mse = firstResult.mse;
                    forecastCheck = firstResult.tochAv;
                    forecastCheck2 = firstResult.amape;
                    mad = firstResult.mad;
                    
                    deletedIndexes.Add(bestIndex);
                    Shag = firstResult.Params.Shag;
                    TrendIndex = firstResult.Params.TrendIndex;
                    M1Ad2 = firstResult.Params.M1Ad2;
                    bestIndex = 0;
                    step++;
                    iter++;
                    if (iter > row)
                        break;
                }
            }


            // The model is rebuilt with the final Shag, TrendIndex and M1Ad2, which are the first
            // candidate's values if every round was rejected.
            return MA2SesMod(Data, TrendIndex, Shag, Fper, InXP, M1Ad2, Sigma);
        }
    }
}
