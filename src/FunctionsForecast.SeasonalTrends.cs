/*
 * Builds seasonal-trend forecasts for a numeric series whose season is a period of InXP points.
 * Seasonal indexes per phase are estimated from ratios (multiplicative) or differences (additive)
 * against a trailing moving average, a trailing moving median, a supplied trend or a logarithmic
 * trend. A linear or logarithmic regression trend is extended Fper points ahead, and TrendSesMod
 * combines it with the index of phase i mod InXP and adds a band of plus or minus a per-phase
 * sigma width. TrendSesTest fits eight parameter combinations on a training slice, scores them on
 * the held-out tail and picks one by cycling accuracy criteria until a check on the full-data
 * forecast passes. TrendSesTest2 repeats that search over several test fractions, and TrendMod
 * forecasts with the trend alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace F4_PRO
{
    //Класс с функциями
    public partial class FunctionsForecast
    {
        /// <summary>
        /// 1 - Мас
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="InXP"></param>
        /// <param name="Shag"></param>
        /// <param name="M1Ad2"></param>
        /// <returns></returns>
        public List<double> MASes(List<double> Data, int InXP, int Shag, int M1Ad2)
        {
            // Computes one seasonal index per phase by comparing each value with the mean of the
            // Shag values before it; M1Ad2 of 1 uses ratios, any other value differences. NewData
            // holds the trailing means, T the per-point ratios or differences, and S the returned
            // indexes.
            List<double> NewData = new List<double>();
            List<double> T = new List<double>();
            List<double> S = new List<double>();

            int length = Data.Count();
            // With fewer points than one period, the else branch returns InXP neutral indexes: 1
            // for ratios, 0 for differences.
            if (length >= InXP)
            {
                for (int i = 0; i < length; ++i)
                {
                    int k = 0;
                    int m = 0;
                    double ma = 0;
                    // The window runs from Data[i-Shag] to Data[i-1] and leaves out the current
                    // point; positions before the start are filled with Data[0] and counted in k.
                    // Example: Shag=2, i=1 sums Data[0]+Data[0] with k=1.
                    for (int j = i - Shag; j < i; ++j)
                    {
                        if (j >= 0)
                        {
                            ma += Data[j];
                        }
                        else
                        {
                            ma += Data[0];
                            ++k;
                        }
                        ++m;
                    }
                    // m stays 0 only when Shag is zero or negative, which leaves the window empty,
                    // so 0 is recorded instead of dividing by zero.
                    if (m == 0)
                    {
                        NewData.Add(0);
                    }
                    else
                    {
                        NewData.Add(ma / m);
                    }

                    if (M1Ad2 == 1)
                    {
                        // Ratio 1 marks a zero mean or a padded window; the phase averaging below
                        // drops every T equal to exactly 1, so these points do not count.
                        if (NewData[i] == 0 || k > 0)
                        {
                            T.Add(1);
                        }
                        else
                        {
                            T.Add(Data[i] / NewData[i]);
                        }
                    }
                    else
                    {
                        // A padded window gives 0 here, and the averaging skips these points
                        // through its j >= Shag test, because k > 0 happens exactly when i < Shag.
                        if (k > 0)
                        {
                            T.Add(0);
                        }
                        else
                        {
                            T.Add(Data[i] - NewData[i]);
                        }
                    }
                }

                // Groups T by phase: phase i collects T[i], T[i+InXP], T[i+2*InXP] and so on, then
                // averages them. Example: Data=[10,12,8,14], InXP=2, Shag=2, ratios give T=[1, 1,
                // 8/11, 1.4], so phase 0 averages only 0.727 and phase 1 only 1.4.
                for (int i = 0; i < InXP; ++i)
                {
                    List<double> Tt = new List<double>();
                    for (int j = i; j < length; j = j + InXP)
                    {
                        // A genuine ratio of exactly 1 is dropped as well, since it cannot be told
                        // apart from the placeholder.
                        if (M1Ad2 == 1 ? T[j] != 1 : j >= Shag) Tt.Add(T[j]);
                    }
                    // A phase with no usable points falls back to the neutral index.
                    if (Tt.Count > 0)
                    {
                        S.Add(Tt.Average());
                    }
                    else
                    {
                        if (M1Ad2 == 1)
                        {
                            S.Add(1);
                        }
                        else
                        {
                            S.Add(0);
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < InXP; ++i)
                {
                    if (M1Ad2 == 1)
                    {
                        S.Add(1);
                    }
                    else
                    {
                        S.Add(0);
                    }
                }
            }

            return S;
        }

        /// <summary>
        /// 2 - Мed
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="InXP"></param>
        /// <param name="Shag"></param>
        /// <param name="M1Ad2"></param>
        /// <returns></returns>
        public List<double> MedSes(List<double> Data, int InXP, int Shag, int M1Ad2)
        {
            // Uses the same seasonal-index scheme as MASes, except that each point is compared
            // with the median of its Shag preceding values from GetMedian instead of their mean.
            // Padding, placeholders, phase grouping and fallbacks follow the same rules.
            List<double> NewData = new List<double>();
            List<double> T = new List<double>();
            List<double> S = new List<double>();
            List<double> SlizitMed = new List<double>();

            int length = Data.Count();
            if (length >= InXP)
            {
                for (int i = 0; i < length; ++i)
                {
                    int k = 0;
                    int m = 0;
                    // SlizitMed is reused for every point, so it has to be emptied before the next
                    // window is filled.
                    SlizitMed.Clear();
                    for (int j = i - Shag; j < i; ++j)
                    {
                        if (j >= 0)
                        {
                            SlizitMed.Add(Data[j]);
                        }
                        else
                        {
                            SlizitMed.Add(Data[0]);
                            ++k;
                        }
                        ++m;
                    }
                    if (m == 0)
                    {
                        NewData.Add(0);
                    }
                    else
                    {
                        NewData.Add(GetMedian(SlizitMed));
                    }

                    if (M1Ad2 == 1)
                    {
                        if (NewData[i] == 0 || k > 0)
                        {
                            T.Add(1);
                        }
                        else
                        {
                            T.Add(Data[i] / NewData[i]);
                        }
                    }
                    else
                    {
                        if (k > 0)
                        {
                            T.Add(0);
                        }
                        else
                        {
                            T.Add(Data[i] - NewData[i]);
                        }
                    }
                }

                for (int i = 0; i < InXP; ++i)
                {
                    List<double> Tt = new List<double>();
                    for (int j = i; j < length; j = j + InXP)
                    {
                        if (M1Ad2 == 1 ? T[j] != 1 : j >= Shag) Tt.Add(T[j]);
                    }
                    if (Tt.Count > 0)
                    {
                        S.Add(Tt.Average());
                    }
                    else
                    {
                        if (M1Ad2 == 1)
                        {
                            S.Add(1);
                        }
                        else
                        {
                            S.Add(0);
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < InXP; ++i)
                {
                    if (M1Ad2 == 1)
                    {
                        S.Add(1);
                    }
                    else
                    {
                        S.Add(0);
                    }
                }
            }

            return S;
        }

        public static List<double> DoubleMovingAverageSeasons(List<double> Data, List<double> Trend, int InXP, int Shag, int M1Ad2)
        {
            // Derives seasonal indexes from a trend supplied by the caller. Trend must have at
            // least Data.Count entries because it is read at every data point. M1Ad2 of 1 takes
            // Data/Trend, anything else takes Data-Trend, and the per-phase averages form the
            // result.
            List<double> T = new List<double>();
            List<double> S = new List<double>();


            if (Data.Count >= InXP)
            {
                for(int i = 0; i< Data.Count; ++i)
                {
                    if (M1Ad2 == 1)
                    {
                        // A zero trend value gives the placeholder ratio 1, which the phase
                        // averaging then leaves out.
                        if (Trend[i] == 0)
                        {
                            T.Add(1);
                        }
                        else
                        {
                            T.Add(Data[i] / Trend[i]);
                        }
                    }
                    else
                    {
                        T.Add(Data[i] - Trend[i]);
                    }
                }
                for (int i = 0; i < InXP; ++i)
                {
                    var tt = new List<double>();
                    for (int j = i; j < Data.Count; j = j + InXP)
                    {
                        // Only the ratio case filters: additive differences are all kept, while
                        // ratios of exactly 1 are skipped. Example: InXP=3 with 7 points makes
                        // phase 0 average T[0], T[3] and T[6].
                        if (M1Ad2 != 1 || T[j] != 1) tt.Add(T[j]);
                    }
                    if (tt.Count > 0)
                    {
                        S.Add(tt.Average());
                    }
                    else
                    {
                        if (M1Ad2 == 1)
                        {
                            S.Add(1);
                        }
                        else
                        {
                            S.Add(0);
                        }
                    }
                }
            }
            else
            {
                // With fewer points than one period, InXP neutral indexes are returned.
                for (int i = 0; i < InXP; ++i)
                {
                    if (M1Ad2 == 1)
                    {
                        S.Add(1);
                    }
                    else
                    {
                        S.Add(0);
                    }
                }
            }
            return S;
        }

        public ForecastResults TrendSesMod(List<double> Data, Int32 TrendIndex, Int32 LogakaTrend, Int32 Fper, Int32 InXP, Int32 M1Ad2, double Sigma)
        {
            // Trend values, the fit followed by Fper forecast points, come from
            // CalculateTrendForecast, and one seasonal index per phase comes from the calculator
            // for TrendIndex. Each point is Trend+Season when M1Ad2 is 2 and Trend*Season
            // otherwise. A TrendIndex or LogakaTrend other than 1 or 2 makes the helpers throw
            // ArgumentException.
            List<double> NewData = new List<double>();
            List<double> NewDataTrend = new List<double>();
            List<double> SigmaTrend = new List<double>();
            List<double> Sigma3 = new List<double>();
            List<double> Sigma3Down = new List<double>();
            List<double> SeasonTrend = new List<double>();
            List<double> Trend = new List<double>();
            List<double> DopParam = new List<double>();

            var trendCalculator = GetCalculatorByTrendIndex(TrendIndex);
            SeasonTrend = trendCalculator.CalculateSeasonTrend(Data, InXP, M1Ad2);

            TrendResult TrendTemp = CalculateTrendForecast(Data, TrendIndex, LogakaTrend, Fper, InXP);
            Trend = TrendTemp.Trend;
            // DopParam carries the trend coefficients A and B into the result.
            DopParam.Add(TrendTemp.A);
            DopParam.Add(TrendTemp.B);

            for (int i = 0; i < Data.Count; ++i)
            {
                // i / InXP is integer division and already truncates, so Floor changes nothing and
                // j is the phase i mod InXP. Example: InXP=4, i=10 gives 10/4=2 and j=10-8=2. InXP
                // of 0 raises DivideByZeroException here.
                Int32 j = i - InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble(i / InXP)));
                double Temp;
                if (M1Ad2 == 2)
                    Temp = Trend[i] + SeasonTrend[j];
                else
                    Temp = Trend[i] * SeasonTrend[j];

                NewDataTrend.Add(Temp);
            }

            // The band widths come from the in-sample fit against the actual data and are looked
            // up by phase j below, just like the seasonal indexes.
            SigmaTrend = F4_PRO.Sigma3.GranSigma(Data, NewDataTrend, InXP, Sigma);

            // Forecast steps carry on from index Data.Count, so Trend must hold Data.Count+Fper
            // values and the phase keeps counting across the boundary. With 10 points and InXP=4,
            // the first forecast point is phase 2.
            for (int i = Data.Count(); i < Data.Count() + Fper; ++i)
            {
                Int32 j = i - InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble(i / InXP)));
                double Temp;
                if (M1Ad2 == 2)
                    Temp = Trend[i] + SeasonTrend[j];
                else
                    Temp = Trend[i] * SeasonTrend[j];
                NewData.Add(Temp);
                // Both bands shift the forecast by the same phase width, so they are symmetric
                // around it.
                Sigma3.Add(Temp + SigmaTrend[j]);
                Sigma3Down.Add(Temp - SigmaTrend[j]);
            }

            // Only the Fper future values go into NewData and the bands, while NewDataTrend keeps
            // the in-sample fit.
            return new ForecastResults(NewData, Sigma3, Sigma3Down, NewDataTrend, Trend, SeasonTrend, SigmaTrend, DopParam, "TRS", TrendIndex, LogakaTrend, M1Ad2, 0, InXP);
        }

        private ITrendCalculator GetCalculatorByTrendIndex(int trendIndex) 
        {
            // Maps 1 to the linear and 2 to the logarithmic season-trend calculator; any other
            // index throws, so callers must keep to 1 and 2.
            if (trendIndex == 1)
            {
                return new LinearTrendCalculator();
            }
            else if (trendIndex == 2) 
            {
                return new LnTrendCalculator();
            }
            else
            {
                throw new ArgumentException("Calculator for this index not found.");
            }
        }

        private TrendResult CalculateTrendForecast(List<double> Data, int TrendIndex, int LogakaTrend, int Fper, int InXP)
        {
            // LogakaTrend 1 fits the trend over the whole series, 2 uses LastTrendForecast to
            // refit on the latest periods, and other values throw ArgumentException.
            if (LogakaTrend == 1)
            {
                return TrendForecast(Data, TrendIndex, Fper);
            }
            else if (LogakaTrend == 2)
            {
                return LastTrendForecast(Data, TrendIndex, Fper, InXP);
            }
            else
            {
                throw new ArgumentException("LogakaTrend param is invalid");
            }
        }

        private List<double> CalculateSeasonTrend(List<double> Data, Int32 TrendIndex, Int32 InXP, Int32 M1Ad2)
        {
            // TrendIndex 1 selects the line-based seasonal estimate and any other value the
            // logarithmic one; M1Ad2 is passed on by casting it to AdditivityMultiplicativity.
            var res = TrendIndex == 1 ?
                SesTrendLine(Data, InXP, (AdditivityMultiplicativity)M1Ad2) : 
                SesTrendLN(Data, InXP, (AdditivityMultiplicativity)M1Ad2);
            return res;
        }

        public List<double> SesTrendLN(List<double> Data, Int32 InXP, AdditivityMultiplicativity M1Ad2)
        {
            // Detrends each point against the logarithmic trend from TrendHelper.TrendLn, as
            // Data/T for multiplication and Data-T for any other mode. The results are averaged
            // per phase, and the indexes are then normalised around their mean.
            List<double> T = new List<double>();
            List<double> S = new List<double>();
            List<double> N = new List<double>();

            int length = Data.Count;

            T = TrendHelper.TrendLn(Data);

            if (length >= InXP)
            {
                for (int i = 0; i < length; ++i)
                {
                    if (M1Ad2 == AdditivityMultiplicativity.Multiplication)
                    {
                        // A non-positive trend value gives 0 instead of a ratio, and that 0 stays
                        // in the phase average, pulling the phase down.
                        if (T[i] <= 0)
                        {
                            N.Add(0);
                        }
                        else
                        {
                            N.Add(Data[i] / T[i]);
                        }
                    }
                    else
                    {
                        N.Add(Data[i] - T[i]);
                    }
                }

                // Nothing is filtered here: because length >= InXP, every phase has at least one
                // point, so each Average has input.
                for (int i = 0; i < InXP; ++i)
                {
                    List<double> Nn = new List<double>();
                    for (int j = i; j < length; j = j + InXP)
                    {
                        Nn.Add(N[j]);
                    }

                    S.Add(Nn.Average());
                }

                // Normalisation makes multiplicative indexes average 1 and additive ones average
                // 0. Example: multiplicative S=[2,4] has mean 3 and becomes [0.667, 1.333];
                // additive S=[5,1] becomes [2,-2]. A mean of exactly 0 is left alone to avoid
                // dividing by zero. With InXP of 0, S is empty and Average throws
                // InvalidOperationException.
                double SAv = S.Average();
                if (SAv != 0)
                {
                    if (M1Ad2 == AdditivityMultiplicativity.Multiplication)
                    {
                        for (int i = 0; i < InXP; ++i)
                        {
                            S[i] = S[i] / SAv;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < InXP; ++i)
                        {
                            S[i] = S[i] - SAv;
                        }
                    }
                }
            }
            else
            {
                // With too few points for a full period, neutral indexes of 1 or 0 are returned.
                for (int i = 0; i < InXP; ++i)
                {
                    if (M1Ad2 == AdditivityMultiplicativity.Multiplication)
                    {
                        S.Add(1);
                    }
                    else
                    {
                        S.Add(0);
                    }
                }
            }

            return S;
        }

        public ForecastResults TrendSesTest(List<double> Data, Int32 Fper, Int32 InXP, double TestOtrezok, double Sigma)
        {
            // Splits the series by the TestOtrezok fraction into a training part, NewData, and a
            // held-out tail, TestData, of TestDataLength points. Every candidate is fitted on the
            // training part and judged on the tail.
            SlicedTestData testData = SlicedTestData.Slice(Data, TestOtrezok);

            var listTrendParams = new List<TrendParam>();
            // Lists all eight combinations of trend type, trend-fitting mode and season mode, in
            // the order (1,1,1), (1,1,2), (1,2,1) through (2,2,2). Positions in this list are the
            // indexes used by ii, MID and deletedIndexes below.
            for (int trendIndex = 1; trendIndex <= 2; trendIndex += 1)
            {
                for (int logakaTrend = 1; logakaTrend <= 2; logakaTrend += 1)
                {
                    for (int m1Ad2 = 1; m1Ad2 <= 2; m1Ad2 += 1)
                    {
                        listTrendParams.Add(new TrendParam { TrendIndex = trendIndex, LogakaTrend = logakaTrend, M1Ad2 = m1Ad2 });
                    }
                }
            }
            int ParamsCount = listTrendParams.Count;

            // Candidates are fitted in parallel, and AsOrdered keeps tempResult[n] paired with
            // listTrendParams[n]. Each forecast spans exactly the test length so it can be scored
            // against TestData, and ForecastChecker with parameter 3 marks whether the candidate
            // may be chosen.
            var tempResult = listTrendParams.AsParallel().AsOrdered().Select((Params) => 
                {
                    ForecastResults Results1 = TrendSesMod(testData.NewData, Params.TrendIndex, Params.LogakaTrend, testData.TestDataLength, InXP, Params.M1Ad2, Sigma);

                    return new
                    {
                        Params,
                        tochAv = TochnostHelper.TochnostModeli2(testData.TestData, Results1.Forecast, 0),
                        amape = TochnostHelper.AMAPE(testData.TestData, Results1.Forecast),
                        mad = TochnostHelper.MAD(testData.TestData, Results1.Forecast),
                        mse = TochnostHelper.MSE(testData.TestData, Results1.Forecast),
                        ForecastChecker = ForecastChecker(testData.NewData, Results1.Forecast, InXP, 3, testData.TestData)
                    };
                }).ToArray();

            #region //Ищем лучший метод по МНК и...
            // The running best starts from candidate 0's scores and parameters even if that
            // candidate is not eligible, so another candidate replaces it only by beating those
            // scores.
            int ii = 0;
            double TochAv = tempResult[ii].tochAv;
            double Amape = tempResult[ii].amape;
            double Mad = tempResult[ii].mad;
            double Mse = tempResult[ii].mse;
            double Parameter = 3;
            int TrendIndex = tempResult[ii].Params.TrendIndex;
            int M1Ad2 = tempResult[ii].Params.M1Ad2;
            int LogakaTrend = tempResult[ii].Params.LogakaTrend;
            int MID = 0;
            var deletedIndexes = new HashSet<int>();
            // Vib picks the criterion for a pass: 1 is highest tochAv, 2 lowest MSE, 3 lowest MAD,
            // 4 lowest AMAPE. hh counts passes and caps them at the number of candidates.
            int Vib = 1;
            int hh = 1;
            while (true)
            {
                if (Vib == 5)
                {
                    Vib = 1;
                }
                // ii tracks Data1's position in tempResult; it is 0 at the start of each pass
                // because every path that keeps the loop going resets it.
                foreach (var Data1 in tempResult)
                {
                    // A candidate takes part only if its tochAv is nonzero, it has not been
                    // rejected before and its test-slice forecast passed ForecastChecker. Only the
                    // branch for the current Vib can fire.
                    if (Data1.tochAv != 0)
                    {
                        if ((deletedIndexes.Contains(ii)) == false && Data1.ForecastChecker)
                        {
                            if (Vib == 2 && Mse > Data1.mse) //Сравнение с прошлыми моделями, если меньше то итоговые коэф. = коэф. текущей модели
                            {
                                LogakaTrend = Data1.Params.LogakaTrend;
                                TrendIndex = Data1.Params.TrendIndex;
                                M1Ad2 = Data1.Params.M1Ad2;
                                Mse = Data1.mse;
                                TochAv = Data1.tochAv;
                                Amape = Data1.amape;
                                Mad = Data1.mad;
                                MID = ii;
                            }
                            else if (Vib == 3 && Mad > Data1.mad)
                            {
                                LogakaTrend = Data1.Params.LogakaTrend;
                                TrendIndex = Data1.Params.TrendIndex;
                                M1Ad2 = Data1.Params.M1Ad2;
                                Mse = Data1.mse;
                                TochAv = Data1.tochAv;
                                Amape = Data1.amape;
                                Mad = Data1.mad;
                                MID = ii;
                            }
                            else if (Vib == 1 && TochAv < Data1.tochAv)
                            {
                                LogakaTrend = Data1.Params.LogakaTrend;
                                TrendIndex = Data1.Params.TrendIndex;
                                M1Ad2 = Data1.Params.M1Ad2;
                                Mse = Data1.mse;
                                TochAv = Data1.tochAv;
                                Amape = Data1.amape;
                                Mad = Data1.mad;
                                MID = ii;
                            }
                            else if (Vib == 4 && Amape > Data1.amape)
                            {
                                LogakaTrend = Data1.Params.LogakaTrend;
                                TrendIndex = Data1.Params.TrendIndex;
                                M1Ad2 = Data1.Params.M1Ad2;
                                Mse = Data1.mse;
                                TochAv = Data1.tochAv;
                                Amape = Data1.amape;
                                Mad = Data1.mad;
                                MID = ii;
                            }
                        }
                    }
                    ii++;
                }
                // The chosen parameters are refitted on the full series with the real horizon
                // Fper, and this forecast decides whether the choice is accepted.
                ForecastResults Results1 = TrendSesMod(Data, TrendIndex, LogakaTrend, Fper, InXP, M1Ad2, Sigma);
                if (hh > ParamsCount)
                {
                    break;
                }

                // Under the AMAPE criterion, acceptance uses ForecastCheckerMinus on the forecast
                // alone. On rejection, MID is excluded and the search restarts from candidate 0
                // with Vib held at 4, so every later pass also uses AMAPE.
                if (Vib == 4)
                {
                    if (ForecastCheckerMinus(Results1.Forecast))
                    {
                        break;
                    }
                    else
                    {
                        ii = 0;
                        Mse = tempResult[ii].mse;
                        TochAv = tempResult[ii].tochAv;
                        Amape = tempResult[ii].amape;
                        Mad = tempResult[ii].mad;
                        deletedIndexes.Add(MID);
                        LogakaTrend = tempResult[ii].Params.LogakaTrend;
                        TrendIndex = tempResult[ii].Params.TrendIndex;
                        M1Ad2 = tempResult[ii].Params.M1Ad2;
                        MID = ii;
                        Vib = 4;
                        hh = hh + 1;
                        // With eight candidates, hh reaches 9 after eight rejections; the loop
                        // then stops with the parameters just reset to candidate 0's.
                        if (hh > ParamsCount) 
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // For criteria 1 to 3, the full-data forecast is checked against the series
                    // and the test tail, and a rejection excludes MID and moves to the next
                    // criterion. Example: tochAv picks candidate 5, the check fails, 5 is excluded
                    // and the MSE pass runs over the rest.
                    if (ForecastChecker(Data, Results1.Forecast, InXP, Parameter, testData.TestData) == true)
                    {
                        break;
                    }
                    else
                    {
                        ii = 0;
                        Mse = tempResult[ii].mse;
                        TochAv = tempResult[ii].tochAv;
                        Amape = tempResult[ii].amape;
                        Mad = tempResult[ii].mad;
                        deletedIndexes.Add(MID);
                        LogakaTrend = tempResult[ii].Params.LogakaTrend;
                        TrendIndex = tempResult[ii].Params.TrendIndex;
                        M1Ad2 = tempResult[ii].Params.M1Ad2;
                        MID = ii;
                        Vib = Vib + 1;
                        hh = hh + 1;
                        if (hh > ParamsCount)
                        {
                            break;
                        }
                    }
                }
            }

            // The result is fitted again with the final parameters. When the search ran out of
            // candidates, these are candidate 0's: linear trend, whole-series fit, M1Ad2 of 1.
            return TrendSesMod(Data, TrendIndex, LogakaTrend, Fper, InXP, M1Ad2, Sigma);

            #endregion
        }

        public ForecastResults TrendSesAvto(List<double> Data, Int32 Fper, Int32 InXP, double Sigma)
        {
            // Runs the parameter search with the last 30% of the series held out for testing.
            double TestOtrezok = 0.30;
            return TrendSesTest(Data, Fper, InXP, TestOtrezok, Sigma);
        }

        public ForecastResults TrendSesTest2(List<double> Data, Int32 Fper, Int32 InXP, double TestOtrezok, double Sigma)
        {
            // Runs a nested search: the outer slice holds out a tail, and for each inner test
            // fraction TrendSesTest picks parameters on the outer training part. That choice's
            // forecast over the outer tail is scored to decide between the fractions.
            SlicedTestData testData = SlicedTestData.Slice(Data, TestOtrezok);

            List<double> TestOtList = new List<double>();
            // Inner fractions start at 0.05 and grow by 0.1 while not above 0.25. Because 0.1 has
            // no exact binary form, whether 0.25 itself is reached depends on rounding, so
            // TestOtCount is taken from the list.
            for (double TestOt1 = 0.05; TestOt1 <= 0.25; TestOt1 += 0.1)
            {
                TestOtList.Add(TestOt1);
            }

            int TestOtCount = TestOtList.Count;
            // Runs one after another; each run's chosen TrendIndex, LogakaTrend and M1Ad2 are read
            // back from Param1, Param2 and Param3 and kept with the test-tail scores.
            var tempResult = TestOtList.Select((TestOt) => 
                {
                    ForecastResults Results1 = TrendSesTest(testData.NewData, testData.TestDataLength, InXP, TestOt, Sigma);
                    return new
                    {
                        TrendIndex = Results1.Param1,
                        LogakaTrend = Results1.Param2,
                        M1Ad2 = Results1.Param3,
                        TestOt,
                        tochAv = TochnostHelper.TochnostModeli2(testData.TestData, Results1.Forecast, 0),    //Точность прогноза
                        tochS = TochnostHelper.TocnostModeliSum(testData.TestData, Results1.Forecast, 0),
                        mad = TochnostHelper.MAD(testData.TestData, Results1.Forecast),
                        mse = TochnostHelper.MSE(testData.TestData, Results1.Forecast)
                    };
                }).ToArray();

            #region //Ищем лучший тестовый отрезок по МНК и...
            int ii = 0;
            double TochAv = tempResult[ii].tochAv;
            double TochSum = tempResult[ii].tochS;
            double Mad = tempResult[ii].mad;
            double Mse = tempResult[ii].mse;
            double TestOt = tempResult[ii].TestOt;
            int TrendIndex = tempResult[ii].TrendIndex;
            int LogakaTrend = tempResult[ii].LogakaTrend;
            int M1Ad2 = tempResult[ii].M1Ad2;
            int MID = 0;
            var deletedIndexes = new HashSet<int>();
            // Criteria cycle as in TrendSesTest, except that pass 4 prefers the lowest tochS and
            // candidates face no ForecastChecker filter.
            int Vib = 1;
            int hh = 1;
            while (true)
            {
                // Vib does reach 5 here, because the criterion-4 rejection increments it, and it
                // wraps back to the tochAv criterion.
                if (Vib == 5)
                {
                    Vib = 1;
                }
                foreach (var Data1 in tempResult)
                {
                    if (Data1.tochAv != 0)
                    {
                        if ((deletedIndexes.Contains(ii)) == false)
                        {

                            if (Vib == 2 && Mse > Data1.mse) //Сравнение с прошлыми моделями, если меньше то итоговые коэф. = коэф. текущей модели
                            {
                                TrendIndex = Data1.TrendIndex;
                                LogakaTrend = Data1.LogakaTrend;
                                M1Ad2 = Data1.M1Ad2;
                                Mse = Data1.mse;
                                TestOt = Data1.TestOt;
                                TochAv = Data1.tochAv;
                                TochSum = Data1.tochS;
                                Mad = Data1.mad;
                                MID = ii;
                            }
                            else if (Vib == 3 && Mad > Data1.mad)
                            {
                                TrendIndex = Data1.TrendIndex;
                                LogakaTrend = Data1.LogakaTrend;
                                M1Ad2 = Data1.M1Ad2;
                                Mse = Data1.mse;
                                TestOt = Data1.TestOt;
                                TochAv = Data1.tochAv;
                                TochSum = Data1.tochS;
                                Mad = Data1.mad;
                                MID = ii;
                            }
                            else if (Vib == 1 && TochAv < Data1.tochAv)
                            {
                                TrendIndex = Data1.TrendIndex;
                                LogakaTrend = Data1.LogakaTrend;
                                M1Ad2 = Data1.M1Ad2;
                                Mse = Data1.mse;
                                TestOt = Data1.TestOt;
                                TochAv = Data1.tochAv;
                                TochSum = Data1.tochS;
                                Mad = Data1.mad;
                                MID = ii;
                            }
                            else if (Vib == 4 && TochSum > Data1.tochS)
                            {
                                TrendIndex = Data1.TrendIndex;
                                LogakaTrend = Data1.LogakaTrend;
                                M1Ad2 = Data1.M1Ad2;
                                Mse = Data1.mse;
                                TestOt = Data1.TestOt;
                                TochAv = Data1.tochAv;
                                TochSum = Data1.tochS;
                                Mad = Data1.mad;
                                MID = ii;
                            }
                        }
                    }
                    ii++;
                }
                ForecastResults Results1 = TrendSesMod(Data, TrendIndex, LogakaTrend, Fper, InXP, M1Ad2, Sigma);
                // Acceptance follows TrendSesTest: ForecastCheckerMinus for criterion 4, otherwise
                // ForecastChecker with parameter 3 against the outer test tail. Each rejection
                // excludes MID and resets the running best to entry 0.
                if (Vib == 4)
                {
                    if (ForecastCheckerMinus(Results1.Forecast) == true)
                    {
                        break;
                    }
                    else
                    {
                        Mse = tempResult[0].mse;
                        TochAv = tempResult[0].tochAv;
                        TochSum = tempResult[0].tochS;
                        Mad = tempResult[0].mad;
                        deletedIndexes.Add(MID);
                        TrendIndex = tempResult[0].TrendIndex;
                        LogakaTrend = tempResult[0].LogakaTrend;
                        M1Ad2 = tempResult[0].M1Ad2;
                        MID = 0;
                        ii = 0;
                        Vib = Vib + 1;
                        hh = hh + 1;
                        // The number of rejections is capped by the number of test fractions
                        // tried.
                        if (hh > TestOtCount)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    if (ForecastChecker(Data, Results1.Forecast, InXP, 3, testData.TestData) == true)
                    {
                        break;
                    }
                    else
                    {
                        Mse = tempResult[0].mse;
                        TochAv = tempResult[0].tochAv;
                        TochSum = tempResult[0].tochS;
                        Mad = tempResult[0].mad;
                        deletedIndexes.Add(MID);
                        TrendIndex = tempResult[0].TrendIndex;
                        LogakaTrend = tempResult[0].LogakaTrend;
                        M1Ad2 = tempResult[0].M1Ad2;
                        MID = 0;
                        ii = 0;
                        Vib = Vib + 1;
                        hh = hh + 1;
                        if (hh > TestOtCount)
                        {
                            break;
                        }
                    }
                }
            }

            // The final forecast uses the full series and horizon Fper with the accepted entry's
            // parameters, or entry 0's if the cap was reached.
            return TrendSesMod(Data, TrendIndex, LogakaTrend, Fper, InXP, M1Ad2, Sigma);

            #endregion
        }

        public ForecastResults TrendSesAvto2(List<double> Data, Int32 Fper, Int32 InXP, double Sigma)
        {
            // Holds out 4% of the series as the outer test tail for the nested search.
            double TestOtrezok = 0.04;
            return TrendSesTest2(Data, Fper, InXP, TestOtrezok, Sigma);
        }

        /// <summary>
        /// Линейный трендовый прогноз
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Fper"></param>
        /// <returns></returns>
        public TrendResult TrendLineForecast(List<double> Data, Int32 Fper)
        {
            int length = Data.Count;
            List<double> Fdata = new List<double>();
            double a = 0;
            double b = 0;

            // a and b come from RegressionHelper.LinearRegressionLight. The line is then evaluated
            // at positions 1 through length+Fper, so the first Data.Count values are the fit and
            // the rest extend it. Example: a=2, b=5 gives 7, 9, 11 and so on.
            RegressionHelper.LinearRegressionLight(Data.ToArray(), out a, out b);

            for (int i = 0; i < length + Fper; ++i)
            {
                Fdata.Add(a * (i + 1) + b);
            }

            return new TrendResult(Fdata, a, b);
        }

        /// <summary>
        /// Логарифмический трендовый прогноз
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Fper"></param>
        /// <returns></returns>
        public TrendResult TrendLnForecast(List<double> Data, Int32 Fper)
        {
            int length = Data.Count;
            List<double> Fdata = new List<double>();

            double a = 0;
            double b = 0;
            RegressionHelper.LNRegressionLight(Data.ToArray(), out a, out b);

            // Evaluated as a*ln(i+1)+b, so the first point equals b because ln 1 = 0, and growth
            // slows with position. Example: a=3, b=10 gives 10, then 10+3*ln 2 ≈ 12.08.
            for (int i = 0; i < (length + Fper); ++i)
            {
                Fdata.Add(a * Math.Log(i + 1) + b);
            }

            return new TrendResult(Fdata, a, b);
        }

        public TrendResult LastTrendForecast(List<double> Data, int TrendIndex, int Fper, int InXP)
        {
            // определить какой вариант регрессии использовался, после чего:
            // применить эту регрессию к данным формы (длинна ряда+прогноз)
            // разделить на 2 части
            int length = Data.Count;
            List<double> Fdata = new List<double>();
            List<double> Fdata1 = new List<double>();
            List<double> Fdata2 = new List<double>();
            List<double> TrendLast = new List<double>();
            // Shag is the number of complete periods; integer division already floors it, and InXP
            // of 0 raises DivideByZeroException.
            int Shag = Convert.ToInt32(Math.Floor(Convert.ToDouble(length / InXP)));
            // With at least two complete periods, the tail from the start of the last complete
            // period to the end is fitted on its own. Example: 10 points with InXP=4 gives Shag=2,
            // so the tail is Data[4..9].
            if (Shag > 1)
            {
                for (int i = InXP * (Shag - 1); i < length; ++i)
                {
                    TrendLast.Add(Data[i]);
                }

                TrendResult Trend1, Trend2;
                // Both fits extend Fper points; the tail fit restarts its positions at 1 at the
                // splice point, so its coefficients describe only the recent segment.
                Trend1 = TrendForecast(TrendLast, TrendIndex, Fper);
                Trend2 = TrendForecast(Data, TrendIndex, Fper);
                Fdata1 = Trend1.Trend;
                Fdata2 = Trend2.Trend;

                int k = 0;
                // Uses the whole-series trend before the tail start and the tail trend from there
                // on. The tail fit has exactly length-start+Fper values, so k never runs past it.
                // In the example, positions 0-3 come from Trend2, and 4-9 plus the forecast come
                // from Trend1.
                for (int i = 0; i < (length + Fper); ++i)
                {
                    if (i >= InXP * (Shag - 1))
                    {
                        Fdata.Add(Fdata1[k]);
                        k++;
                    }
                    else
                    {
                        Fdata.Add(Fdata2[i]);
                    }
                }
                // The reported A and B belong to the tail fit, not the whole-series fit.
                return new TrendResult(Fdata, Trend1.A, Trend1.B);
            }
            else
            {
                // With fewer than two complete periods, the whole-series trend is used unchanged.
                TrendResult Trend1 = TrendForecast(Data, TrendIndex, Fper);
                return new TrendResult(Trend1.Trend, Trend1.A, Trend1.B);
            }
        }

        public TrendResult TrendForecast(List<double> Data, int TrendIndex, int Fper)
        {
            // TrendIndex 1 selects the linear trend and every other value the logarithmic one;
            // unlike GetCalculatorByTrendIndex, no index is rejected here.
            if (TrendIndex == 1)
            {
                TrendResult Fdata = TrendLineForecast(Data, Fper);
                return new TrendResult(Fdata.Trend, Fdata.A, Fdata.B);
            }
            else
            {
                TrendResult Fdata = TrendLnForecast(Data, Fper);
                return new TrendResult(Fdata.Trend, Fdata.A, Fdata.B);
            }
        }

        /// <summary>
        /// TrendIndex: 1 - линейный , 2 - логарифмический
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="TrendIndex"></param>
        /// <param name="LogakaTrend"></param>
        /// <param name="Fper"></param>
        /// <param name="InXP"></param>
        /// <returns></returns>
        public ForecastResults TrendMod(List<double> Data, int TrendIndex, int LogakaTrend, int Fper, int InXP, double Sigma)
        {
            // Forecasts with the trend alone: the fitted part of the trend supplies in-sample
            // values for the sigma widths, and the future part plus or minus the per-phase width
            // gives the forecast and its bands.
            List<double> NewData = new List<double>();
            List<double> Fdata = new List<double>();
            List<double> NewData1 = new List<double>();
            List<double> SigmaTrend = new List<double>();
            List<double> SigmaTop = new List<double>();
            List<double> SigmaLow = new List<double>();
            List<double> Par = new List<double>();
            // CalculateTrendForecast throws for a LogakaTrend other than 1 or 2, so Fdata below is
            // always filled by one of the two branches.
            TrendResult NDT = CalculateTrendForecast(Data, TrendIndex, LogakaTrend, Fper, InXP);
            // The first Data.Count trend values are the in-sample fit; the trend has length+Fper
            // entries, so this range always exists.
            NewData1 = NDT.Trend.GetRange(0, Data.Count);
            Par.Add(NDT.A);
            Par.Add(NDT.B);
            int length = Data.Count;

            if (LogakaTrend == 1)
            {
                // Rebuilds the trend from the same inputs CalculateTrendForecast used for this
                // LogakaTrend, to get the full series including forecast points.
                TrendResult NData = TrendForecast(Data, TrendIndex, Fper);
                Fdata = NData.Trend;
            }
            else if (LogakaTrend == 2)
            {
                TrendResult NData = LastTrendForecast(Data, TrendIndex, Fper, InXP);
                Fdata = NData.Trend;
            }

            SigmaTrend = Sigma3.GranSigma(Data, NewData1, InXP, Sigma).ToList();

            for (int i = length; i < length + Fper; ++i)
            {
                NewData.Add(Fdata[i]);
                // DDl is the phase i mod InXP, carried on from the end of the data, and picks the
                // sigma width as in TrendSesMod.
                int DDl = i - InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble(i / InXP)));
                SigmaTop.Add(Fdata[i] + SigmaTrend[DDl]);
                SigmaLow.Add(Fdata[i] - SigmaTrend[DDl]);
            }

            return new ForecastResults(NewData, SigmaTop, SigmaLow, NewData1, Fdata, SigmaTrend, Par, "TR", TrendIndex, LogakaTrend, 0, InXP);
        }
    }
    
}
