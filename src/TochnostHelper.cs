/*
 * Static accuracy measures that compare an actual series Data with a modelled series Model
 * position by position, plus small list helpers. Ratio scores such as TochnostModeli and
 * TochnostModeli2 grow as the fit gets closer, while error scores such as MAD, MSE, MAPE, SMAPE,
 * AMAPE and MRPE shrink. TrendTest uses TochnostModeli2 together with AMAPE, MAD and MSE. Most
 * measures loop over Data's length and index Model at the same positions, so Model must hold at
 * least as many items as Data or indexing throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace F4_PRO
{
    public class TochnostHelper
    {
        /// <summary>
        /// Находит долю нулевых значений во временном ряду
        /// </summary>
        public static double dolaNull(List<double> Data)
        {
            // Returning early when there are no zeros also covers an empty list; {0, 5, 0, 2}
            // gives 0.5.
            int k = Data.Where(x => x == 0).Count();
            if (k == 0) return k;
            return k / (Double)Data.Count();
        }

        /// <summary>
        /// Проверяет, что данные состоят исключительно из нулей
        /// </summary>
        /// <returns> Возвращает True, если весь массив состоит из нулей, иначе возвращает False</returns>
        public static bool SumChecker(List<double> Data)
        {
            // All returns true for an empty list, so an empty series counts as all zeros.
            return Data.All(x => x == 0);
        }

        public static double RoundToIncrement(double x, int Nol)
        {
            double y = 0;
            // A negative Nol rounds to a power of ten: x = 1234, Nol = -2 gives 12.34, rounded to
            // 12, times 100 = 1200. Both branches round halves to even.
            if (Nol < 0)
            {
                Nol = Nol * (-1);
                y = Math.Pow(10, Nol);
                return Math.Round(x / y) * y;
            }
            else
            {
                return Math.Round(x, Nol);
            }
        }

        /// <summary>
        /// Если параметр bMinusToNull = FALSE, тогда не будет работать эта процедура
        /// Обнулить результаты прогнозов, которые уходят в минус
        /// </summary>
        public static List<double> MinusToNull(List<double> Data, bool bMinusToNull)
        {
            // Edits the given list in place and returns that same instance, so the caller's list
            // is changed as well.
            if (bMinusToNull)
            {
                for (var i = 0; i < Data.Count; i++)
                {
                    if (Data[i] < 0) { Data[i] = 0; };
                }
                return Data;
            }
            return Data;
        }

        //расчет точности РЯ
        public static double TochnostModeli(List<double> Data, List<double> Model, int NacMas)
        {
            // The single-item shortcut compares only the first elements, and a Model summing to 0
            // scores 0. Otherwise the result is 1 minus the mean MAPECur from NacMas on: Data
            // {100, 50} against Model {90, 50} gives errors 0.1 and 0 and a score of 0.95.
            if (Data.Count() < 1 || Model.Count() < 1) { return 0; }
            if (Data.Count() == 1 || Model.Count() == 1) { return (1 - MAPECur(Data[0], Model[0])); }
            List<double> b = new List<double>();
            int ma = Data.Count;
            if (Model.Sum() == 0) { return 0; }
            for (int i = NacMas; i < ma; i++)
            {
                b.Add(MAPECur(Data[i], Model[i]));
            }
            return (1 - b.Average());
        }
        //расчет точности РЯ
        public static double TochnostModeli2(List<double> Data, List<double> Model, int NacMas)
        {
            if (Data.Count() < 1 || Model.Count() < 1) { return 0; }
            // Mean of MRPETochCur ratios from NacMas: Data {100, 50} against Model {80, 50} gives
            // 0.8 and 1, so 0.9.
            if (Data.Count() == 1 || Model.Count() == 1) { return MRPETochCur(Data[0], Model[0]); }

            List<double> b = new List<double>();
            int ma = Data.Count;
            if (Model.Sum() == 0) { return 0; }
            for (int i = NacMas; i < ma; i++)
            {
                b.Add(MRPETochCur(Data[i], Model[i]));
            }
            return b.Average();
        }

        public static double MRPETochCur(double Data, double Model)
        {
            // For non-negative inputs the ratio lies in 0..1; when the larger value is 0, exact
            // agreement scores 1 and anything else 0.
            if (Math.Max(Data, Model) == 0)
            {
                if (Data == Model)
                {
                    return 1;
                }
                return 0;
            }
            return Math.Min(Data, Model) / Math.Max(Data, Model);
        }

        public static double MRPE(List<double> Data, List<double> Model, int NacMas)
        {
            if (Data.Count() < 1 || Model.Count() < 1) { return 1; }
            // Error counterpart of TochnostModeli2: each point is 1 minus the ratio, and empty
            // input or a zero-sum Model scores the worst value, 1.
            if (Data.Count() == 1 || Model.Count() == 1) { return MRPECur(Data[0], Model[0]); }
            List<double> b = new List<double>();
            int ma = Data.Count;
            if (Model.Sum() == 0) { return 1; }
            for (int i = NacMas; i < ma; i++)
            {
                b.Add(MRPECur(Data[i], Model[i]));
            }
            return b.Average();
        }

        public static double MRPECur(double Data, double Model)
        {
            if (Math.Max(Data, Model) == 0)
            {
                if (Data == Model)
                {
                    return 0;
                }
                return 1;
            }
            return 1 - Math.Min(Data, Model) / Math.Max(Data, Model);
        }

        /// <summary>
        /// Compares totals only, so errors of opposite sign cancel: Data {10, 20} against Model
        /// {20, 10} gives 0.
        /// </summary>
        public static double TocnostModeliSum(List<double> Data, List<double> Model, int NacMas)
        {
            int ma = Data.Count;
            double pred = 0;
            double fact = 0;
            for (int i = NacMas; i < ma; i++)
            {
                pred = pred + Model[i];
                fact = fact + Data[i];
            }
            return (Math.Abs(fact - pred));
        }

        public static double SGranic(List<double> TestData, List<double> Top, List<double> Low, int NacMas)
        {
            // Returns the mean band width, Top minus Low, over Top's length, but returns 0 as soon
            // as any TestData point lies outside its band. TestData and Low must be at least as
            // long as Top.
            double Shelf = 0;
            for (var i = 0; i < Top.Count; i++)
            {
                Shelf += Top[i] - Low[i];
                if (TestData[i] < Low[i] || TestData[i] > Top[i])
                {
                    return 0;
                }
            }
            return (Shelf / Top.Count);
        }

        public static bool NeVihoditPrognozZaGranici(List<double> TestForecast, List<double> Top, List<double> Low, List<double> TestData)
        {
            bool isInRange = true;

            // Stops at the first forecast point outside Low..Top; the loop runs over
            // TestForecast's length, so Top and Low must be at least that long.
            for (var i = 0; i < TestForecast.Count; i++)
            {
                if (TestForecast[i] < Low[i] || TestForecast[i] > Top[i])
                {
                    isInRange = false;
                    break;
                }
            }
            return isInRange;
        }

        /// <summary>
        /// Без ограничения на кол-во прогнозируемых циклов
        /// </summary>
        public static bool NeVihoditPrognozZaGraniciLite(List<double> TestForecast, List<double> Top, List<double> Low)
        {
            bool isInRange = true;

            // Gives the same result as NeVihoditPrognozZaGranici but scans every point without
            // stopping early.
            for (var i = 0; i < TestForecast.Count; i++)
            {
                if (TestForecast[i] < Low[i] || TestForecast[i] > Top[i])
                {
                    isInRange = false;
                }
            }
            return isInRange;
        }

        /// <summary>
        /// Signed residuals, Data minus Model; eabs below returns their absolute values.
        /// </summary>
        public static List<double> e(List<double> Data, List<double> Model)
        {
            int ma = Data.Count;
            List<double> a = new List<double>();
            for (int i = 0; i < ma; i++)
            {
                a.Add(Data[i] - Model[i]);
            }
            return a;
        }
        public static List<double> eabs(List<double> Data, List<double> Model)
        {
            int ma = Data.Count;
            List<double> a = new List<double>();
            for (int i = 0; i < ma; i++)
            {
                a.Add(Math.Abs(Data[i] - Model[i]));
            }
            return a;
        }

        public static double MAD(List<double> Data, List<double> Model)
        {
            int ma = Data.Count;
            // Empty Data gives 0 here, as it does in MSE and RMSE.
            if (ma != 0)
            {
                List<double> a = TochnostHelper.eabs(Data, Model);
                return a.Average();
            }
            return 0;
        }

        public static double MSE(List<double> Data, List<double> Model)
        {
            int ma = Data.Count;
            if (ma != 0)
            {
                List<double> a = new List<double>();
                for (int i = 0; i < ma; i++)
                {
                    a.Add(MSECur(Data[i], Model[i]));
                }
                return a.Average();
            }
            return 0;
        }

        public static double RMSE(List<double> Data, List<double> Model)
        {
            int ma = Data.Count;
            if (ma != 0)
            {
                List<double> a = new List<double>();
                for (int i = 0; i < ma; i++)
                {
                    a.Add(Math.Pow(Data[i] - Model[i], 2));
                }
                return Math.Sqrt(a.Average());
            }
            return 0;
        }

        /// <summary>
        /// Средняя абсолютная ошибка в процентах
        /// </summary>
        public static double MAPE(List<double> Data, List<double> Model)
        {
            // Empty input returns the worst value, 1, and one-element input compares only the
            // first elements.
            if (Data.Count() < 1 || Model.Count() < 1) { return 1; }
            if (Data.Count() == 1 || Model.Count() == 1) { return MAPECur(Data[0], Model[0]); }

            int ma = Data.Count;
            if (ma > 0)
            {
                List<double> a = new List<double>();
                for (int i = 0; i < ma; i++)
                {
                    a.Add(MAPECur(Data[i], Model[i]));
                }
                return a.Average();
            }
            return 1;
        }

        /// <summary>
        /// Средняя абсолютная ошибка в процентах
        /// </summary>
        public static double MAPECur(double Data, double Model)
        {
            // A ratio, not a percentage: Data 100 against Model 90 gives 0.1. With Data 0 the
            // error is 0 for an exact match and 1 otherwise.
            if (Data == 0) { if (Model == 0) { return 0; } else { return 1; } }
            else
            { return (Math.Abs((Data - Model) / Data)); }
        }

        public static double MSECur(double Data, double Model)
        {
            return (Math.Pow((Data - Model), 2));
        }

        public static double MPECur(double Data, double Model)
        {
            if (Data == 0) { if (Model == 0) { return 0; } else { return 1; } }
            else
            { return ((Data - Model) / Data); }
        }

        public static double SMAPE(List<double> Data, List<double> Model)
        {
            int ma = Data.Count;
            if (ma > 0)
            {
                List<double> a = new List<double>();
                for (int i = 0; i < ma; i++)
                {
                    // The denominator is Data plus Model without halving, so for non-negative
                    // values each term lies in 0..1 (100 against 0 gives 1). A zero sum counts as
                    // no error, and empty Data returns 100.
                    if (Data[i] + Model[i] == 0) { a.Add(0); }
                    else
                    { a.Add(Math.Abs(Data[i] - Model[i]) / (Data[i] + Model[i])); };
                }
                return a.Average();
            }
            return 100;
        }

        public static double AMAPE(List<double> Data, List<double> Model)
        {
            int ma = Data.Count;
            if (ma > 0)
            {
                List<double> a = TochnostHelper.eabs(Data, Model);
                // Mean absolute error divided by the mean of Data: Data {10, 30} against Model
                // {12, 27} gives errors 2 and 3, mean 2.5, divided by 20 = 0.125. A zero mean
                // makes the double division return Infinity or NaN.
                return (a.Average() / Data.Average());
            }
            return 100;
        }

        public static double MPE(List<double> Data, List<double> Model)
        {
            int ma = Data.Count;
            if (ma > 0)
            {
                List<double> a = new List<double>();
                for (int i = 0; i < ma; i++)
                {
                    // Zero actuals contribute 0 here, so MPECur's Data-0 branch is not reached
                    // from this loop. Signed errors can cancel, and empty Data returns 10000000.
                    if (Data[i] == 0) { a.Add(0); }
                    else { a.Add(MPECur(Data[i], Model[i])); }
                }
                return a.Average();
            }
            return 10000000;
        }
    }
}
