/*
 * Provides statistical helpers and forecasting routines: coefficient of variation, Pearson
 * correlation, median and quartile bounds, two series cleaners that write into the shared fields
 * ViravMassiv and SglagMassiv, and bootstrap, exponential and Holt-Winters models that return
 * ForecastResults. AUTOExpHoltVinters picks a model family by series length, and ExponModAvto and
 * HoltVintersAvto fix a 30% hold-out. ExponModTest and HoltVintersTest grid-search coefficients on
 * the training slice from SlicedTestData.Slice, score them against the held-out slice, then refit
 * the winner on the full series. Band widths in the bootstrap, exponential and Holt-Winters models
 * come from Sigma3.GranSigma and are indexed by position within the seasonal period InXP.
 * GetMedian, the quartile methods and ViravnivanieDefta sort or overwrite the list passed in, so
 * callers that need the original order must pass a copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace F4_PRO
{
    public partial class FunctionsForecast
    {

        //функции для автоматической подборки интервала сглаживания на основе АВТО ХьюитсонаХокинса
        public int AvtoInXPSes(List<double> Data)
        {
            // Tries interval lengths from 4 up to Data.Count/3 (integer division) and returns the
            // one whose SesTrendLineNorm curve gives the highest average coefficient. It returns 4
            // when no candidate qualifies, which includes every series shorter than 12 points,
            // because there the loop never runs.
            int StartInXP = 4;
            int Index = StartInXP;
            double MaxValue = 0;
            // For Count = 12 the upper bound is 4, so only i = 4 is scored; for Count = 20 it is
            // 6, giving candidates 4, 5 and 6.
            for (int i = StartInXP; i <= (Data.Count()) / 3; i++)
            {
                List<double> SesTrendLineData = new List<double>();
                List<double> List1 = new List<double>();
                SesTrendLineData = SesTrendLineNorm(Data, i);
                int Count = SesTrendLineData.Count();
                // The j = j + i - 1 below, together with the header's j++, makes j step by i, so
                // each outer suffix starts at a multiple of the candidate interval.
                for (int j = 0; j < Count; j++)
                {
                    List<double> List11 = new List<double>();
                    // List11 is the suffix of the trend line starting at j and List111 the suffix
                    // starting at s, so whenever s > j the two lists have different lengths.
                    for (int y = j; y < Count; y++) { List11.Add(SesTrendLineData[y]); }
                    // s starts at j, so the first pair of each row compares a suffix with itself.
                    for (int s = j; s < Count; s++)
                    {
                        List<double> List111 = new List<double>();
                        for (int d = s; d < Count; d++) { List111.Add(SesTrendLineData[d]); }
                        double Fi = 0;
                        // dolaNull depends only on Data, so every pair takes the same branch; the
                        // 0.200 cut-off chooses between ComputeCoeff and ComputeCoeffNol.
                        double TochnostError = TochnostHelper.dolaNull(Data);
                        if (TochnostError <= 0.200)
                        {
                            Fi = ComputeCoeff(List11, List111);
                        }
                        else
                        {
                            Fi = ComputeCoeffNol(List11, List111);
                        }

                        // Only coefficients strictly between 0 and 1 are kept; zero, negative, one
                        // or larger values and NaN (which fails both comparisons) are dropped.
                        if (Fi < 1 && Fi > 0)
                            List1.Add(Fi);
                        // Combined with the loop's s++ this advances s by i, e.g. s = 0, 4, 8 when
                        // i = 4.
                        s = s + i - 1;
                    }
                    j = j + i - 1;
                }
                // A candidate with no accepted coefficient is skipped. Because MaxValue starts at
                // 0 the average must be positive to win, and the strict comparison keeps the
                // smaller interval on ties.
                if (List1.Count > 0)
                {
                    double AverageKoefT = List1.Average();
                    if (MaxValue < AverageKoefT)
                    {
                        Index = i;
                        MaxValue = AverageKoefT;
                    }
                }
            }
            return Index;
        }
        /// <summary>
        /// Returns the population standard deviation (dividing by Count, not Count - 1) over the
        /// mean, or 0 for fewer than three values. Example: {2, 4, 6} has mean 4, squared
        /// deviations 4, 0, 4, variance 8/3 ≈ 2.667, deviation ≈ 1.633, result ≈ 0.408. A zero mean
        /// makes the double division give infinity or NaN rather than throw, and a negative mean
        /// gives a negative result.
        /// </summary>
        public double KoefVariacii(List<double> Data)
        {
            double KoefI = 0;
            double SredneArif = 0;
            double SredCount = 0;
            int Count = Data.Count();
            if (Count > 2)
            {
                List<double> List1 = new List<double>();
                SredneArif = Data.Average();

                for (int i = 0; i < Count; i++)
                {
                    List1.Add(Math.Pow(Data[i] - SredneArif, 2));
                }
                double Sumx2 = List1.Sum();
                SredCount = Sumx2 / Count;
                double ss = Math.Sqrt(SredCount);
                KoefI = ss / SredneArif;
                return KoefI;
            }
            return KoefI;
        }
        /// <summary>
        /// Computes the Pearson correlation: the co-deviation sum divided by the square root of the
        /// product of both squared-deviation sums. It returns 0 for a null or empty list, for lists
        /// of different lengths, or when either list is constant so the denominator is 0.
        /// </summary>
        private double CalculateCorrelationCoeff(List<double> list1, List<double> list2)
        {
            double r = 0;
            int n = 0;
            if (list1 != null && list2 != null)
            {
                n = list1.Count;
                if (n == 0 || n != list2.Count)
                    return r;
            }
            else { return r; }

            double avg1 = list1.Average();
            double avg2 = list2.Average();
            double sum1 = 0.0;
            double sq1 = 0.0;
            double sq2 = 0.0;

            for (int i = 0; i < n; i++)
            {
                sum1 = sum1 + ((list1[i] - avg1) * (list2[i] - avg2));
                sq1 = sq1 + Math.Pow(list1[i] - avg1, 2);
                sq2 = sq2 + Math.Pow(list2[i] - avg2, 2);
            }
            double sumSqr = Math.Sqrt(sq1 * sq2);
            if (sumSqr != 0)
                return r = sum1 / sumSqr;
            return r;
        }
        
        /// <summary>
        /// Sorts the caller's list in place before picking the middle, so the argument's order is
        /// lost. An empty list yields 0, and an even count averages the two middle values: {4, 1,
        /// 3, 2} sorts to 1, 2, 3, 4 and gives (2 + 3) / 2 = 2.5.
        /// </summary>
        public double GetMedian(List<double> Data)
        {
            Data.Sort();
            int Count = Data.Count();
            if (Count == 0) return 0;
            if (Count % 2 == 0)
            {
                double a = Data[Count / 2 - 1];
                double b = Data[Count / 2];
                return (a + b) / 2;
            }
            else
            {
                return Data[Count / 2];
            }
        }
        /// <summary>
        /// Fills runs of zeros in place and then stores the same list object in ViravMassiv, so the
        /// caller's list and the field both hold the filled values. Each zero run is replaced by
        /// the mean of the values just before it, over a window as long as the run. Example: {4, 6,
        /// 0, 0, 5} has a two-zero run at index 2, so k = (4 + 6) / 2 = 5 and the result is {4, 6,
        /// 5, 5, 5}.
        /// </summary>
        public void ViravnivanieDefta(List<double> Data)
        {
            // Empties the list the field held before it is pointed at Data at the end.
            ViravMassiv.Clear();
            double k = 0;
            int LastZeroPoz;
            int Zeros;
            int Count = Data.Count();
            for (int i = 0; i < Count; i++)
            {
                // k carries the fill value of the current run. A non-zero value resets it, and a
                // later zero in an already filled run takes the same k without recomputing.
                if (Data[i] != 0)
                    k = 0;
                else Data[i] = k;
                // Only the first zero of a run, or a zero whose fill came out as 0, reaches the
                // run-length scan.
                if (Data[i] == 0)
                {
                    LastZeroPoz = i;
                    Zeros = 0;
                    // Counts consecutive zeros starting at i. The check on Count - 1 stops at the
                    // end, so a run reaching the last element counts one less than its length, and
                    // a zero at the last index counts 0.
                    do
                    {
                        if (LastZeroPoz == Count - 1) break;
                        Zeros++;
                        LastZeroPoz++;
                    } while (Data[LastZeroPoz] == 0);
                    // When the run is longer than the values before it, all i preceding values are
                    // averaged and Zeros becomes i; a run starting at index 0 therefore gets Zeros
                    // = 0 and stays 0.
                    if (i - Zeros < 0)
                    {
                        Zeros = 0;
                        for (int j = 0; j < i; j++)
                        {
                            k = k + Data[j];
                            Zeros++;
                        }
                    }
                    else
                        for (int j = i - Zeros; j < i; j++)
                        {
                            k = k + Data[j];
                        }

                    // Zeros is 0 for a leading zero or a lone zero at the last index, and this
                    // branch avoids dividing by it.
                    if (Zeros == 0) k = 0; else k = k / Zeros;
                    Data[i] = k;
                }
            }
            ViravMassiv = Data;
        }
        /// <summary>
        /// Smooths with a trailing moving average, widening the window s from 2 to 12 until the
        /// last Step smoothed values have a coefficient of variation of at most 0.33. The last
        /// window computed is stored in SglagMassiv, and Data itself is not modified.
        /// </summary>
        public void Sglagivanie(List<double> Data)
        {
            SglagMassiv.Clear();
            List<double> SglagMas = new List<double>();
            List<double> List1 = new List<double>();
            int Count = Data.Count();
            // Step is 30% of the length, rounded half to even by Math.Round: 20 gives 6 and 15
            // gives 4. For 8 or fewer points Step is at most 2, KoefVariacii returns 0, and the
            // search stops at s = 2.
            int Step = Convert.ToInt32(Math.Round((Data.Count) * 0.3, 0));

            for (int s = 2; s <= 12; s++)
            {
                SglagMas.Clear();
                for (int i = 0; i < Count; i++)
                {
                    Int64 k = 0;
                    double a = 0;
                    // Sums the s values before i, reading Data[0] for any index at or below 0, so
                    // k always ends equal to s.
                    for (int j = i - s; j < i; j++)
                    {
                        if (j > 0)
                        { a = a + Data[j]; }
                        else { a = a + Data[0]; }
                        k++;
                    }

                    // The first s + 1 points (i <= s) and any point whose window sums to 0 keep
                    // their raw value; the rest get the window mean a / k.
                    if (a == 0 || i - s <= 0)
                        SglagMas.Add(Data[i]);
                    else SglagMas.Add(a / k);
                }
                List1.Clear();
                // This break comes after the window's result is built, so a window longer than the
                // series is still the one stored in SglagMassiv.
                if (s > Count) break;
                // Only the tail of Step values is scored, so the window is chosen by how steady
                // the recent end of the smoothed series is.
                for (int d = Count - Step; d < Count; d++) { List1.Add(SglagMas[d]); }
                if (KoefVariacii(List1) <= 0.33) break;

            }
            SglagMassiv = SglagMas;
        }
        /// <summary>
        /// Sorts the caller's list in place, splits it with SlicedTestData.Slice at 0.50, and
        /// returns the median of the NewData part. Lists with 0 or 1 values return 0.
        /// </summary>
        public double FirstQuartile(List<double> Data)
        {
            if (Data.Count > 1)
            {
                Data.Sort();
                SlicedTestData T = SlicedTestData.Slice(Data, 0.50);
                return GetMedian(T.NewData);
            }
            else return 0;
        }
        /// <summary>
        /// Does the same as FirstQuartile but returns the median of the TestData part of the split.
        /// </summary>
        public double thirdQuartile(List<double> Data)
        {
            if (Data.Count > 1)
            {
                Data.Sort();
                SlicedTestData T = SlicedTestData.Slice(Data, 0.50);
                return GetMedian(T.TestData);
            }
            else return 0;
        }
        /// <summary>
        /// Returns the smallest value strictly inside (FirstQuartile - H15, FirstQuartile), or 0
        /// when the list has fewer than two values or nothing falls in that open range. Example:
        /// FirstQuartile 10 and H15 6 accept values between 4 and 10, so {3, 5, 8, 10} gives 5.
        /// </summary>
        public double MinQuartile(List<double> Data, double FirstQuartile, double H15)
        {
            if (Data.Count > 1)
            {
                List<double> New = new List<double>();
                New = Data.Where(x => x < FirstQuartile && x > FirstQuartile - H15).ToList();
                if (New.Count > 0)
                    return New.Min();
                else return 0;
            }
            else return 0;
        }
        /// <summary>
        /// Mirrors MinQuartile: returns the largest value strictly inside (thirdQuartile,
        /// thirdQuartile + H15), with the same 0 results for short lists or an empty range.
        /// </summary>
        public double MaxQuartile(List<double> Data, double thirdQuartile, double H15)
        {
            if (Data.Count > 1)
            {
                List<double> New = new List<double>();
                New = Data.Where(x => x > thirdQuartile && x < thirdQuartile + H15).ToList();
                if (New.Count > 0)
                    return New.Max();
                else return 0;
            }
            else return 0;
        }

        /// <summary>
        /// Базовые функции для расчетов
        /// </summary>
        public ForecastResults Forecast1Per(List<double> Data, int Fper)
        {
            // Repeats Data[0], the first observation, for each of the Fper periods; the loop index
            // only counts steps.
            List<double> Forecast = new List<double>();
            for (int i = Data.Count(); i < Data.Count() + Fper; i++)
            {
                Forecast.Add(Data[0]);
            }
            return new ForecastResults(Forecast,Data, "1", 12);
        }
        public ForecastResults Forecast0(List<double> Data, int Fper)
        {
            // Gives a zero forecast for each of the Fper periods and returns it with the same
            // trailing arguments as Forecast1Per.
            List<double> Forecast = new List<double>();
            for (int i = Data.Count(); i < Data.Count() + Fper; i++)
            {
                Forecast.Add(0);
            }

            return new ForecastResults(Forecast, Data, "1", 12);
        }
        /// <summary>
        /// Builds a bootstrap mean forecast. For each of Shagov rounds it draws count + 1 values
        /// from Data with replacement and averages them. The mean of those means becomes a flat
        /// level over the fitted span and the Fper forecast periods, with bands of ± the GranSigma
        /// width for each seasonal position.
        /// </summary>
        public ForecastResults BootstrapRaschet(List<double> Data, int Shagov, int Fper, int InXP, double Sigma)
        {
            // Seeding with the series length makes the draws repeat for any two series of equal
            // length.
            Random myRand = new Random((Data.Count()));
            List<double> List1 = new List<double>();
            List<double> List2 = new List<double>();
            List<double> List3 = new List<double>();
            List<double> List4 = new List<double>();
            List<double> List5 = new List<double>();
            List<double> List6 = new List<double>();
            List<double> List7 = new List<double>();
            List<double> List8 = new List<double>();
            List<double> List9 = new List<double>();
            List<double> ViborkaForecasts = new List<double>();
            int n = Data.Count();
            // The only entry of ViborkaForecasts is the number of resampling rounds.
            ViborkaForecasts.Add(Convert.ToDouble(Shagov));

            int count;
            // Picks the sample size per round. It is the whole length when the series is shorter
            // than the horizon, InXP when that is at least 4 and n > Fper, and Fper otherwise; n =
            // 30, Fper = 6, InXP = 12 gives 12. The j <= count loop then draws count + 1 values.
            if (n < Fper) { count = n; }
            else
                if (InXP >= 4 && n > Fper) { count = InXP; }
            else { count = Fper; }
            for (int i = 1; i <= Shagov; i++)
            {
                for (int j = 0; j <= count; j++)
                {
                    List1.Add(Data[myRand.Next(n)]);
                }
                List2.Add(List1.Average());
                List1.Clear();
            }
            double BootstrapMW = List2.Average();
            for (int i = 0; i < n + Fper; i++)
            {
                List6.Add(BootstrapMW);
            }
            // List4 receives the n + Fper flat values and later the Fper forecasts, so it ends
            // with n + 2·Fper entries.
            List4.AddRange(List6);
            List5 = Sigma3.GranSigma(Data, List6, InXP, Sigma).ToList();
            for (int i = n; i < n + Fper; i++)
            {
                List3.Add(BootstrapMW);
                // Integer division already floors i / InXP, so y is i mod InXP; i = 30 with InXP =
                // 12 gives y = 6, the seasonal position whose width sets the band.
                int y = i - InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble(i / InXP)));
                List7.Add(BootstrapMW + List5[y]);
                List8.Add(BootstrapMW - List5[y]);
            }
            List4.AddRange(List3);
            return new ForecastResults(List3, List7, List8, List6, List4, List5, ViborkaForecasts, "B", Shagov, 0, 0, InXP);
        }
        /// <summary>
        /// Sets the number of resampling rounds from the length: up to 12 points gives 1000, 13 to
        /// 22 gives 10000, and longer series get 100000.
        /// </summary>
        public ForecastResults Bootstrap(List<double> Data, int Fper, int InXP, double Sigma)
        {
            int Shagov;
            int n = Data.Count();
            if (n <= 12) { Shagov = 1000; }
            else
                if (n <= 22) { Shagov = 10000; }
            else { Shagov = 100000; }
            return BootstrapRaschet(Data, Shagov, Fper, InXP, Sigma);
        }
        /// <summary>
        /// Chooses the model from the length compared with half the seasonal period, rounded half
        /// to even. With InXP = 12 the threshold is 6, so fewer than 6 points use ExponModAvto, 6
        /// to 23 use ExponHoltAvto, and 24 or more use HoltVintersAvto. With InXP = 5, 2.5 rounds
        /// to 2.
        /// </summary>
        public ForecastResults AUTOExpHoltVinters(List<double> Data, int Fper, int InXP, double Sigma)
        {
            int TochnostInXP = Convert.ToInt32(Math.Round(InXP/2.00, 0));
            if (Data.Count() < TochnostInXP)
            {
                return ExponModAvto(Data, Fper, InXP, Sigma);
            }
            else if (Data.Count() >= TochnostInXP && Data.Count() < TochnostInXP*4)
            {
                return ExponHoltAvto(Data, Fper, InXP, Sigma);
            }
            else
            {
                return HoltVintersAvto(Data, Fper, InXP, Sigma);
            }
        }
        /// <summary>
        /// Simple exponential smoothing with alpha = k / 100. List1 holds one-step-ahead fits, each
        /// built from the previous observation and the previous fit, and every forecast period gets
        /// the same next-step value. Example: k = 30 and Data = {10, 20} give List1 = {10, 10} and
        /// a flat forecast of 0.3·20 + 0.7·10 = 13.
        /// </summary>
        public ForecastResults ExponMod(List<double> Data, int k, int Fper, int InXP, double Sigma)
        {
            List<double> Forecast = new List<double>();
            List<double> List1 = new List<double>();
            List<double> List2 = new List<double>();
            List<double> ForecastPlus = new List<double>();
            List<double> ForecastMinus = new List<double>();
            List<double> ViborkaForecasts = new List<double>();
            List<double> ViborkaForecasts2 = new List<double>();
            int n = Data.Count();
            double Koef = k / 100.00;
            for (int i = 0; i < n; i++)
            {
                if (i == 0)
                {
                    List1.Add(Data[i]);
                    // ViborkaForecasts2 repeats the fits and then receives the forecasts, ending
                    // with n + Fper entries; ViborkaForecasts is passed on empty.
                    ViborkaForecasts2.Add(Data[i]);
                }
                else
                {
                    List1.Add(Koef * Data[i - 1] + (1 - Koef) * List1[i - 1]);
                    ViborkaForecasts2.Add(Koef * Data[i - 1] + (1 - Koef) * List1[i - 1]);
                }
            }
            List2 = Sigma3.GranSigma(Data, List1, InXP, Sigma).ToList();
            for (int i = 0; i < Fper; i++)
            {
                Forecast.Add(Koef * Data[n - 1] + (1 - Koef) * List1[n - 1]);
                ViborkaForecasts2.Add(Koef * Data[n - 1] + (1 - Koef) * List1[n - 1]);
                // Integer division makes y equal to (n + i) mod InXP; n = 20, i = 0, InXP = 12
                // gives 8, the band width for that seasonal position.
                int y = (n + i) - InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble((n + i) / InXP)));
                ForecastPlus.Add(Forecast[i] + List2[y]);
                ForecastMinus.Add(Forecast[i] - List2[y]);
            }

            return new ForecastResults(Forecast, ForecastPlus, ForecastMinus, List1, ViborkaForecasts2, List2, ViborkaForecasts, "E", k, 0, 0, InXP);
        }
        /// <summary>
        /// Tunes the smoothing percentage for ExponMod. Each value from 1 to 99 is fitted on the
        /// training slice, forecast over the test slice and scored. A selection loop then picks a
        /// winner by a rotating criterion and keeps it only if its full-data forecast passes a
        /// check; a failing candidate is excluded and the next criterion is tried. The final choice
        /// is refitted on the full Data.
        /// </summary>
        public ForecastResults ExponModTest(List<double> Data, int Fper, int InXP, double TestOtrezok, double Sigma)
        {
            SlicedTestData SlicedData = SlicedTestData.Slice(Data, TestOtrezok);
            List<int> Index = new List<int>();
            for (int Koef = 1; Koef < 100; Koef += 1)
            {
                Index.Add(Koef);
            }
            int IndexCount = Index.Count();
            // AsOrdered keeps results in Index order, so x[m].koef is m + 1 and positions line up
            // with the counter i below.
            var x = Index.AsParallel().AsOrdered().Select(koef =>
          {
              ForecastResults ForecastResult = ExponMod(SlicedData.NewData, koef, SlicedData.TestDataLength, InXP, Sigma);
              // Each candidate carries four test-slice scores and a ForecastChecker verdict
              // computed with the value 3. Only candidates with nonzero tochAv and a passing
              // verdict can replace the current choice.
              return new { koef, tochAv = TochnostHelper.TochnostModeli2(SlicedData.TestData, ForecastResult.Forecast, 0), amape = TochnostHelper.AMAPE(SlicedData.TestData, ForecastResult.Forecast), mad = TochnostHelper.MAD(SlicedData.TestData, ForecastResult.Forecast), mse = TochnostHelper.MSE(SlicedData.TestData, ForecastResult.Forecast), ForecastChecker = ForecastChecker(SlicedData.NewData, ForecastResult.Forecast, InXP, 3, SlicedData.TestData) };
          }).ToArray();

            int i = 0;
            // The baseline is the first candidate (koef 1); another candidate must beat its score
            // to be chosen, and koef 1 stays chosen when none does.
            double Max3 = x[i].tochAv;
            double AMAPE2 = x[i].amape;
            double MAD2 = x[i].mad;
            double MSE2 = x[i].mse;
            double Sigma1 = 3;
            int Koef3 = x[i].koef;
            int IndexMax = 0;
            var deletedIndexes = new HashSet<int>();
            // k selects the criterion: 1 is highest tochAv, 2 lowest MSE, 3 lowest MAD, 4 lowest
            // AMAPE. Count limits the number of refits to the number of candidates.
            int k = 1;
            int Count = 1;
            do
            {
                if (k == 5)
                    k = 1;
                // i advances for every candidate, eligible or not, so it is the candidate's
                // position in x and the key used in deletedIndexes.
                foreach (var a in x)
                {
                    // The strict comparisons below keep the earliest candidate on ties.
                    if (a.tochAv != 0 && !deletedIndexes.Contains(i) && a.ForecastChecker)
                    {
                        if (k == 2 && MSE2 > a.mse)
                        {
                            Koef3 = a.koef;
                            MSE2 = a.mse;
                            Max3 = a.tochAv;
                            AMAPE2 = a.amape;
                            MAD2 = a.mad;
                            IndexMax = i;
                        }
                        else
                        if (k == 3 && MAD2 > a.mad)
                        {
                            Koef3 = a.koef;
                            MSE2 = a.mse;
                            Max3 = a.tochAv;
                            AMAPE2 = a.amape;
                            MAD2 = a.mad;
                            IndexMax = i;
                        }
                        else
                           if (k == 1 && Max3 < a.tochAv)
                        {
                            Koef3 = a.koef;
                            MSE2 = a.mse;
                            Max3 = a.tochAv;
                            AMAPE2 = a.amape;
                            MAD2 = a.mad;
                            IndexMax = i;
                        }
                        else
                        if (k == 4 && AMAPE2 > a.amape)
                        {
                            Koef3 = a.koef;
                            MSE2 = a.mse;
                            Max3 = a.tochAv;
                            AMAPE2 = a.amape;
                            MAD2 = a.mad;
                            IndexMax = i;
                        }
                    }
                    i++;
                }
                // Refits the chosen coefficient on the full series. Under criterion 4 only
                // ForecastCheckerMinus decides; otherwise ForecastChecker with Sigma1 = 3 against
                // the test slice decides.
                ForecastResults forecastResult = ExponMod(Data, Koef3, Fper, InXP, Sigma);
                if (k == 4)
                {
                    if (ForecastCheckerMinus(forecastResult.Forecast) == true)
                    {

                        break;
                    }
                    else
                    {
                        // On failure the rejected position is excluded and the baseline returns to
                        // the first candidate. k stays at 4, so once AMAPE is reached it remains
                        // the criterion for every later round.
                        i = 0;
                        MSE2 = x[i].mse;
                        Max3 = x[i].tochAv;
                        AMAPE2 = x[i].amape;
                        MAD2 = x[i].mad;
                        deletedIndexes.Add(IndexMax);
                        Koef3 = x[i].koef;
                        IndexMax = i;
                        k = 4;
                        Count++;
                        if (Count > IndexCount)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    if (ForecastChecker(Data, forecastResult.Forecast, InXP, Sigma1, SlicedData.TestData) == true)
                    {
                        break;
                    }
                    else
                    {
                        // On failure the rejected position is excluded and the criterion moves on,
                        // e.g. from highest tochAv to lowest MSE.
                        i = 0;
                        MSE2 = x[i].mse;
                        Max3 = x[i].tochAv;
                        AMAPE2 = x[i].amape;
                        MAD2 = x[i].mad;
                        deletedIndexes.Add(IndexMax);
                        Koef3 = x[i].koef;
                        IndexMax = i;
                        k++;
                        Count++;
                        if (Count > IndexCount)
                        {
                            break;
                        }
                    }
                }
            } while (true);
            // If the loop ends by exhaustion, Koef3 was just reset to the first candidate's value,
            // so the refit uses koef 1.
            return ExponMod(Data, Koef3, Fper, InXP, Sigma);
        }
        /// <summary>
        /// Runs ExponModTest with a fixed 30% test share.
        /// </summary>
        public ForecastResults ExponModAvto(List<double> Data, int Fper, int InXP, double Sigma)
        {
            double TestOtrezok = 0.3;

            return ExponModTest(Data, Fper, InXP, TestOtrezok, Sigma);
        }
        /// <summary>
        /// Copies the four Holt-Winters settings into the instance fields KHV, BHV, YHV and HVM1Ad2
        /// without checking them.
        /// </summary>
        public void KoefHV(int k, int b, int y, int M1Ad2)
        {
            KHV = k;
            BHV = b;
            YHV = y;
            HVM1Ad2 = M1Ad2;
        }
        /// <summary>
        /// Holt-Winters smoothing with alpha, beta and gamma given as percentages. M1Ad2 = 1 uses
        /// multiplicative seasonal factors starting at 1, and any other value uses additive ones
        /// starting at 0. Series shorter than one season go to ExponHolt instead. Forecast is
        /// seeded with Data[0] and then Ladder[0] + Cikl[0], so entry i + 1 is the fit after
        /// observing Data[i] and the list has n + 1 entries.
        /// </summary>
        public ForecastResults HoltVinters(List<double> Data, int k, int b, int y, int Fper, int InXP, int M1Ad2, double Sigma)
        {
            
                if (Data.Count() >= InXP)
                {
                    List<double> Forecast = new List<double>();
                    List<double> Ladder = new List<double>();
                    List<double> Seasonality = new List<double>();
                    List<double> Cikl = new List<double>();
                    List<double> Prognozi = new List<double>();
                    List<double> ForecastPlus = new List<double>();
                    List<double> ForecastMinus = new List<double>();
                    List<double> ViborkaForecasts = new List<double>();
                    List<double> Sss = new List<double>();
                    int n = Data.Count();
                    double Alpha = k / 100.00;
                    double Betta = b / 100.00;
                    double Gamma = y / 100.00;
                    // ViborkaForecasts holds alpha, beta and gamma as fractions.
                    ViborkaForecasts.Add(Alpha);
                    ViborkaForecasts.Add(Betta);
                    ViborkaForecasts.Add(Gamma);
                    for (int i = 0; i < n; i++)
                    {
                        if (i == 0)
                        {
                            Ladder.Add(Data[i]);
                            Cikl.Add(0);
                            Forecast.Add(Data[i]);
                            Forecast.Add(Ladder[i] + Cikl[i]);
                            if (M1Ad2 == 1)
                            {
                                Seasonality.Add(1);
                            }
                            else
                            {
                                Seasonality.Add(0);
                            }
                        }
                        else
                         if (i > 0 && i < InXP)
                        {
                            Ladder.Add(Alpha * Data[i] + (1 - Alpha) * (Ladder[i - 1] + Cikl[i - 1]));
                            Cikl.Add(Betta * (Ladder[i] - Ladder[i - 1]) + (1 - Betta) * Cikl[i - 1]);
                            if (M1Ad2 == 1)
                            {
                                Seasonality.Add(1);
                                Forecast.Add((Ladder[i] + Cikl[i]) * Seasonality[i]);
                            }
                            else
                            {
                                Seasonality.Add(0);
                                Forecast.Add(Ladder[i] + Cikl[i] + Seasonality[i]);
                            }
                        }
                        else
                        {
                            if (M1Ad2 == 1)
                            {
                                // From the second season on, the level uses the observation with
                                // the factor of the same position one season earlier removed:
                                // divided out here, subtracted in the additive branch.
                                Ladder.Add(Alpha * Data[i] / Seasonality[i - InXP] + (1 - Alpha) * (Ladder[i - 1] + Cikl[i - 1]));
                                Cikl.Add(Betta * (Ladder[i] - Ladder[i - 1]) + (1 - Betta) * Cikl[i - 1]);
                                // A zero level would divide by zero, so in that case the factor
                                // only decays the old factor by (1 - gamma).
                                if (Ladder[i] == 0)
                                {
                                    Seasonality.Add((1 - Gamma) * Seasonality[i - InXP]);
                                }
                                else
                                {
                                    Seasonality.Add(Gamma * Data[i] / Ladder[i] + (1 - Gamma) * Seasonality[i - InXP]);
                                }
                                Forecast.Add((Ladder[i] + Cikl[i]) * Seasonality[i]);
                            }
                            else
                            {
                                Ladder.Add(Alpha * (Data[i] - Seasonality[i - InXP]) + (1 - Alpha) * (Ladder[i - 1] + Cikl[i - 1]));
                                Cikl.Add(Betta * (Ladder[i] - Ladder[i - 1]) + (1 - Betta) * Cikl[i - 1]);
                                Seasonality.Add(Gamma * (Data[i] - Ladder[i]) + (1 - Gamma) * Seasonality[i - InXP]);
                                Forecast.Add(Ladder[i] + Cikl[i] + Seasonality[i]);
                            }
                        }

                    }
                    Sss = Sigma3.GranSigma(Data, Forecast, InXP, Sigma).ToList();
                    for (int i = 1; i <= Fper; i++)
                    {
                        // n + i - n is just i, so this is ceil(i / InXP) in floating point, and
                        // the seasonal index reuses the last observed season. With InXP = 12, i =
                        // 1 reads n - 12, i = 12 reads n - 1, and i = 13 reads n - 12 again.
                        int SeasonsAhead = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(n + i - n) / InXP));
                        double Prognoz;
                        if (M1Ad2 == 1)
                            Prognoz = (Ladder[n - 1] + i * Cikl[n - 1]) * Seasonality[n - 1 + i - InXP * SeasonsAhead];
                        else
                            Prognoz = Ladder[n - 1] + i * Cikl[n - 1] + Seasonality[n - 1 + i - InXP * SeasonsAhead];
                        Prognozi.Add(Prognoz);
                        // Cikl is extended with the scaled trend of each forecast step, so the
                        // returned Cikl has n + Fper entries.
                        Cikl.Add(i * Cikl[n - 1]);
                        // Integer division makes SigmaIndex (n + i - 1) mod InXP; n = 30, i = 1,
                        // InXP = 12 gives 6.
                        int SigmaIndex = (n + i) - InXP * ((n + i - 1) / InXP) - 1;
                        ForecastPlus.Add(Prognoz + Sss[SigmaIndex]);
                        ForecastMinus.Add(Prognoz - Sss[SigmaIndex]);
                    }
                    return new ForecastResults(Prognozi, ForecastPlus, ForecastMinus, Forecast, Cikl, Seasonality, Sss, ViborkaForecasts, "HV", k, b, y, M1Ad2, InXP);
                }
                else
                {
                    // Integer division scales k down before the call, e.g. k = 25 passes 2.
                    return ExponHolt(Data, k / 10, b, Fper, InXP, Sigma);
                }
            
        }
        /// <summary>
        /// Grid-searches Holt-Winters settings on the training slice, then applies the same
        /// rotating-criterion selection as ExponModTest and refits the winner on the full Data. The
        /// grid has 9 alpha values (1 to 33, step 4), 10 beta values (1 to 37, step 4), 17 gamma
        /// values (1 to 97, step 6) and both seasonal modes, giving 3060 combinations fitted in
        /// parallel.
        /// </summary>
        public ForecastResults HoltVintersTest(List<double> Data, int Fper, int InXP, double TestOtrezok, double Sigma)
        {
            SlicedTestData SlicedData = SlicedTestData.Slice(Data, TestOtrezok);
            List<KoeficientHoltVinters> KoefList = new List<KoeficientHoltVinters>();
            for (int k = 1; k < 36; k += 4)
            {
                for (int b = 1; b < 41; b += 4)
                {
                    for (int y = 1; y < 99; y += 6)
                    {
                        for (int md = 1; md <= 2; md++)
                        {
                            KoefList.Add(new KoeficientHoltVinters { k = k, b = b, y = y, M1Ad2 = md });
                        }
                    }
                }
            }
            int IndexCount = KoefList.Count();
            // AsOrdered keeps test in KoefList order, so i in the selection loop is each
            // combination's position.
            var test = KoefList.AsParallel().AsOrdered().Select(koef =>
            {
                ForecastResults Forecast2 = HoltVinters(SlicedData.NewData, koef.k, koef.b, koef.y, SlicedData.TestDataLength, InXP, koef.M1Ad2, Sigma);
                return new { koef, tochAv = TochnostHelper.TochnostModeli2(SlicedData.TestData, Forecast2.Forecast, 0), amape = TochnostHelper.AMAPE(SlicedData.TestData, Forecast2.Forecast), mad = TochnostHelper.MAD(SlicedData.TestData, Forecast2.Forecast), mse = TochnostHelper.MSE(SlicedData.TestData, Forecast2.Forecast), ForecastChecker = ForecastChecker(SlicedData.NewData, Forecast2.Forecast, InXP, 3, SlicedData.TestData) };
            }).ToArray();

            //переменные для подбора наилучших коэффициентов
            int i = 0;
            double Max = test[i].tochAv;
            double AMAPE = test[i].amape;
            double MAD = test[i].mad;
            double MSE = test[i].mse;
            double Sigma1 = 3;
            int k3 = test[i].koef.k;
            int b3 = test[i].koef.b;
            int y3 = test[i].koef.y;
            int M1Ad2 = test[i].koef.M1Ad2;
            int IndexMax = 0;
            var deletedIndexes = new HashSet<int>();
            // x is the criterion (1 highest tochAv, 2 lowest MSE, 3 lowest MAD, 4 lowest AMAPE),
            // and Count is the number of refits so far, capped at IndexCount.
            int x = 1;
            int Count = 1;

            do
            {
                if (x == 5)
                    x = 1;
                foreach (var a in test)
                {
                    if (a.tochAv != 0 && !deletedIndexes.Contains(i) && a.ForecastChecker)
                    {
                        if (x == 2 && MSE > a.mse)
                        {
                            k3 = a.koef.k;
                            b3 = a.koef.b;
                            y3 = a.koef.y;
                            M1Ad2 = a.koef.M1Ad2;
                            MSE = a.mse;
                            Max = a.tochAv;
                            AMAPE = a.amape;
                            MAD = a.mad;
                            IndexMax = i;
                        }
                        else
                        if (x == 3 && MAD > a.mad)
                        {
                            k3 = a.koef.k;
                            b3 = a.koef.b;
                            y3 = a.koef.y;
                            M1Ad2 = a.koef.M1Ad2;
                            MSE = a.mse;
                            Max = a.tochAv;
                            AMAPE = a.amape;
                            MAD = a.mad;
                            IndexMax = i;
                        }
                        else
                           if (x == 1 && Max < a.tochAv)
                        {
                            k3 = a.koef.k;
                            b3 = a.koef.b;
                            y3 = a.koef.y;
                            M1Ad2 = a.koef.M1Ad2;
                            MSE = a.mse;
                            Max = a.tochAv;
                            AMAPE = a.amape;
                            MAD = a.mad;
                            IndexMax = i;
                        }
                        else
                        if (x == 4 && AMAPE > a.amape)
                        {
                            k3 = a.koef.k;
                            b3 = a.koef.b;
                            y3 = a.koef.y;
                            M1Ad2 = a.koef.M1Ad2;
                            MSE = a.mse;
                            Max = a.tochAv;
                            AMAPE = a.amape;
                            MAD = a.mad;
                            IndexMax = i;
                        }
                    }
                    i++;
                }
                ForecastResults Forecast2 = HoltVinters(Data, k3, b3, y3, Fper, InXP, M1Ad2, Sigma);
                if (x == 4)
                {
                    // The first visit to criterion 4 uses ForecastChecker: after failures at
                    // criteria 1, 2 and 3, Count is 4, and a failure here wraps back to criterion
                    // 1 with Count at 5. On the next visit Count > 4, so ForecastCheckerMinus
                    // decides and x stays fixed at 4.
                    if (Count > 4)
                    {
                        if (ForecastCheckerMinus(Forecast2.Forecast) == true)
                        {
                            break;
                        }
                        else
                        {
                            // On failure the rejected position is excluded and the baseline
                            // returns to the first combination; x stays at 4 for the rest of the
                            // search.
                            i = 0;
                            MSE = test[i].mse;
                            Max = test[i].tochAv;
                            AMAPE = test[i].amape;
                            MAD = test[i].mad;
                            deletedIndexes.Add(IndexMax);
                            k3 = test[i].koef.k;
                            b3 = test[i].koef.b;
                            y3 = test[i].koef.y;
                            M1Ad2 = test[i].koef.M1Ad2;
                            IndexMax = i;
                            x = 4;
                            Count++;
                            if (Count > IndexCount)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (ForecastChecker(Data, Forecast2.Forecast, InXP, Sigma1, SlicedData.TestData) == true)
                        {
                            break;
                        }
                        else
                        {
                            i = 0;
                            MSE = test[i].mse;
                            Max = test[i].tochAv;
                            AMAPE = test[i].amape;
                            MAD = test[i].mad;
                            deletedIndexes.Add(IndexMax);
                            k3 = test[i].koef.k;
                            b3 = test[i].koef.b;
                            y3 = test[i].koef.y;
                            M1Ad2 = test[i].koef.M1Ad2;
                            IndexMax = i;
                            x = 1;
                            Count++;
                            if (Count > IndexCount)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    if (ForecastChecker(Data, Forecast2.Forecast, InXP, Sigma1, SlicedData.TestData) == true)
                    {
                        break;
                    }
                    else
                    {
                        // A failed check under criteria 1 to 3 excludes that combination and moves
                        // to the next criterion.
                        i = 0;
                        MSE = test[i].mse;
                        Max = test[i].tochAv;
                        AMAPE = test[i].amape;
                        MAD = test[i].mad;
                        deletedIndexes.Add(IndexMax);
                        k3 = test[i].koef.k;
                        b3 = test[i].koef.b;
                        y3 = test[i].koef.y;
                        M1Ad2 = test[i].koef.M1Ad2;
                        IndexMax = i;
                        x++;
                        Count++;
                        if (Count > IndexCount)
                        {
                            break;
                        }
                    }
                }
            } while (true);
            // If the search ends by exhaustion, the settings are those of the first combination,
            // restored by the last reset.
            return HoltVinters(Data, k3, b3, y3, Fper, InXP, M1Ad2, Sigma);
        }

        /// <summary>
        /// Runs HoltVintersTest with a fixed 30% test share.
        /// </summary>
        public ForecastResults HoltVintersAvto(List<double> Data, int Fper, int InXP, double Sigma)
        {
            double TestOtrezok = 0.3;
            return HoltVintersTest(Data, Fper, InXP, TestOtrezok, Sigma);

        }
    }
}
