/*
 * Forecasts a numeric series with three pattern-matching schemes, and also has helpers that pick a
 * season length and trim seasons. LAModAvto routes by series size: all-zero and single-point
 * series go to dedicated methods, fewer than 10 points go to MPForecastModel, and longer series go
 * to LATest, which scores window sizes p on a split made by SlicedTestData.Slice and refits the
 * winner on the whole series. Each ForecastModel method works the same way: it builds one-step
 * predictions on growing prefixes, asks Sigma3.GranSigma for per-season widths, forecasts Fper
 * steps with its static step function (LAFor, CMForForecast or MPFor) and returns forecast±width
 * lines in a ForecastResults. Each step function appends every prediction to the list it receives,
 * so these callers pass copies. ComputeCoeff and ComputeCoeffNol provide the similarity score used
 * by LAFor and CleanData.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace F4_PRO
{
    public partial class FunctionsForecast
    {
        /// <summary>
        /// Criterion codes that LATest cycles through when ranking candidate p values: 1 is
        /// accuracy (higher wins), 2 is MSE, 3 is MAD and 4 is AMAPE (lower wins for these three);
        /// CporadokEND holds the same value as CporadokAMAPE.
        /// </summary>
        private const int CporadokMSE = 2;
        private const int CporadokMAD = 3;
        private const int CporadokToch = 1;
        private const int CporadokAMAPE = 4;
        private const int CporadokEND = 4;
        public ForecastResults ForecastResult;
        public int KHV;
        public int BHV;
        public int YHV;
        public int HVM1Ad2;
        public int KH;
        public int BH;
        /// <summary>
        /// The checks run in order, so a series that sums to zero goes to Forecast0 before its
        /// length is checked, and an empty list takes that path too because an empty Sum is 0.
        /// </summary>
        public ForecastResults LAModAvto(//линеаризация автоматическая
        List<double> Data,//массив исходных данных
        int Fper, //горизонт прогнозирования
        int InXP, //сезонность
        double Sigma //относительно среднего sigma в %
        )
        {
            if ((Data.Sum() == 0))
            {
                return Forecast0(Data, Fper);
            }
            if ((Data.Count() <= 1))
            {
                return Forecast1Per(Data, Fper);
            }
            // Series of 2–9 points use segment matching with no parameter search; 10 or more
            // points go through LATest, which searches for the best window size p.
            if (((Data.Count() < 10)))
            {
                return MPForecastModel(Data, Fper, InXP, Sigma);
            }
            else
            {
                return LAModAvtoNatur(Data, Fper, InXP, Sigma);
            }
        }

        /// <summary>
        /// For each of Fper steps, takes the last p values as the reference window, finds the
        /// earlier window of length p with the highest Pearson correlation to it, and predicts from
        /// the value that followed that window. Each prediction is appended to Data, so Data must
        /// hold at least p points and the caller's list grows by Fper.
        /// </summary>
        public static List<double> LAFor(//Линеаризация
            List<double> Data,//исходный массив данных
            int Fper, //горизонт прогнозирования
            int p //число значений для коэффициента подобия
            )
        {
            List<double> Models = null;
            int n = Data.Count; // длина исходного массива
            List<double> m_forecast = new List<double>(); //прогноз
            for (var t = n; t < n + Fper; t++)
            {
                // Because the prediction from the previous step was appended to Data, this window
                // always ends at the newest value.
                Models = Data.GetRange(t - p, p);
                double maxcoeff = -1;
                List<double> bestval = new List<double>(); //лучшая реализация для прогноза
                int bestindex = 0;
                // Candidate windows start at t-2p or earlier, so they end before the reference
                // window begins and never overlap it. When t < 2p there are no candidates,
                // bestindex stays 0 and bestval stays empty.
                for (var SK = t - p * 2; SK >= 0; SK--)
                {
                    List<double> CS = new List<double>(); //реализация
                    double coeff = 0;
                    CS = Data.GetRange(SK, p); //диапозон обрабатываемого лучшего текущего массива
                    //коэффицент подобия
                    coeff = ComputeCoeffNol(Models, CS);
                    if (coeff > maxcoeff)
                    {
                        bestindex = SK + p; //после обработки массива, возвращаем лучший индекс
                        bestval = CS; //после обработки массива, возвращаем лучший массив
                        maxcoeff = coeff; //лучший коэфицент подобия
                    }
                }
                double predVal;
                // Digit count of the integer part of the value that followed the best window; for
                // example 345 gives 3. Only values with three or more digits are rescaled below.
                var razryad = (int)Math.Log10(Data[bestindex]) + 1;
                if (((bestval.Sum() != 0 && Models.Sum() != 0) && razryad > 2))
                {
                    double modelavg = Models.Average();

                    double bestavg = bestval.Average();
                    double bestvalue = Data[bestindex];
                    // Rescales the follower to the level of the reference window. For example, a
                    // best-window mean of 100, a follower of 120 and a reference mean of 150 give
                    // 120/100*150 = 180.
                    predVal = (bestvalue / bestavg) * modelavg;

                }
                else
                {
                    // Used for small values, for zero-sum windows, and when no candidate existed;
                    // in that last case it copies Data[0].
                    predVal = Data[bestindex];
                }//after if
                m_forecast.Add(predVal);
                Data.Add(predVal);
            }
            return m_forecast;
        }

        /// <summary>
        /// Builds the LAFor forecast for one window size p. noSeason ends up with n values: the
        /// first iinxp values are copied and every later point is a one-step LAFor prediction from
        /// the prefix before it.
        /// </summary>
        public ForecastResults LAForecastModel(//Линеаризация
            List<double> Data,
            int p, //коэффициент подобия
            int Fper, //горизонт
            int InXP, //сезоннность
            double Sigma
          )
        {
            List<double> forecast = new List<double>(); //массив для прогнозных значений
            List<double> TSData = new List<double>();
            List<double> noSeason = new List<double>(); //прогноз без сезонности
            List<double> gran = new List<double>();
            List<double> graph1 = new List<double>();
            List<double> graph2 = new List<double>();
            List<double> NewData = new List<double>();
            List<double> graph = new List<double>();
            int n = Data.Count;
            // This start index is computed from the InXP that was passed in, before InXP==0 is
            // replaced by 1; with InXP=0 and p=4 it is 4.
            int iinxp = InXP + p; //интервал построения прогнозной линии
            if (InXP == 0)
            {
                InXP = 1;
            }

            if ((iinxp) == 0)
            {
                iinxp = n / 3;
            }
            // The start index is limited to n-1. A value equal to n is kept, and then no in-sample
            // predictions are made.
            if (iinxp > n)
            {
                iinxp = n - 1;
            }
            for (var t = 0; t < iinxp; t++)
            {
                noSeason.Add(Data[t]);
            }
            for (var t = iinxp; t < n; t++)
            {
                // Each prefix of length t is a fresh copy, so LAFor's appends never reach Data.
                // This makes one LAFor call per point from iinxp to n-1.
                noSeason.AddRange(LAFor(Data.GetRange(0, t).ToList(), 1, p));
            }
            TSData.AddRange(noSeason); //Инициализация массива сглаженного годографа
            gran = (Sigma3.GranSigma(Data, noSeason, InXP, Sigma)).ToList();
            // Works on a copy, so Data keeps n items for the band loop below and for the caller.
            forecast = LAFor(Data.ToList(), Fper, p);
            int forecastIndex = 0;

            for (var t = n; t < n + Fper; t++)
            {
                // This is t mod InXP; for example, t=14 with InXP=12 gives 2, which picks the band
                // width for that position in the season.
                int seasonIndex = t - InXP * (t / InXP);
                graph1.Add(forecast[forecastIndex] + gran[seasonIndex]);
                graph2.Add(forecast[forecastIndex] - gran[seasonIndex]);
                graph.Add(0);
                forecastIndex++;
            }
            TSData.AddRange(forecast);
            // The chosen p is stored in the result; graph is all zeros and NewData is left empty.
            return new ForecastResults(forecast, graph1, graph2, noSeason, TSData, graph, NewData, "LA", p, 0, 0, InXP);
        }//end function LAForecastModel

        /// <summary>
        /// Picks the window size p for LAForecastModel. Every candidate is fitted on the training
        /// part of the split and scored against the test part. Rounds then pick a winner under one
        /// criterion after another until its full-series forecast passes the checks.
        /// </summary>
        public ForecastResults LATest(//Линеаризация
           List<double> Data,
           int Fper, //горизонт
           int InXP, //сезоннность
           double TestOtrezok, //тестовый отрезок
           double Sigma
           )
        {
            SlicedTestData TestSleceVsegoRyada = SlicedTestData.Slice(Data, TestOtrezok);
            //число коэффициента подобия
            List<int> koefSpisokOtbora = new List<int>();
            // Candidates run from 4 up to a quarter of the series length, with at least one
            // candidate; 40 points give p = 4..10, which is 7 candidates.
            int porogP = Data.Count / 4;
            if ((porogP < 4))
            {
                porogP = 4;
            }
            for (var p = 4; p <= porogP; p++)
            {
                koefSpisokOtbora.Add(p);
            }
            int kolOtbor = koefSpisokOtbora.Count();
            //Прогоноз для расчета параметров точности
            (int koef, double tochAv, double amape, double mad, double mse, bool ForecastChecker)[] prognoz = koefSpisokOtbora.AsParallel().AsOrdered().Select((int koef) =>
            {
                // Each forecast covers exactly TestDataLength steps, so it lines up point by point
                // with TestData for the accuracy measures.
                ForecastResults testForecast = LAForecastModel(TestSleceVsegoRyada.NewData, koef, TestSleceVsegoRyada.TestDataLength, InXP, Sigma);
                return (
                koef: koef,
                tochAv: TochnostHelper.TochnostModeli2(TestSleceVsegoRyada.TestData, testForecast.Forecast, 0),
                amape: TochnostHelper.AMAPE(TestSleceVsegoRyada.TestData, testForecast.Forecast),
                mad: TochnostHelper.MAD(TestSleceVsegoRyada.TestData, testForecast.Forecast),
                mse: TochnostHelper.MSE(TestSleceVsegoRyada.TestData, testForecast.Forecast),
                ForecastChecker: ForecastChecker(TestSleceVsegoRyada.NewData, testForecast.Forecast, InXP, 3, TestSleceVsegoRyada.TestData)
                );

            }).ToArray();

            // The first candidate is the starting benchmark for every round, even if it fails the
            // filter below.
            int k = 0;
            double amape11 = prognoz[k].amape;
            double mad = prognoz[k].mad;
            double mse11 = prognoz[k].mse;
            double accuracyZnach = prognoz[k].tochAv;
            int p1 = prognoz[k].koef;
            int koefIndex = 0;
            // Holds the indexes of round winners whose full-series forecast failed its check;
            // later rounds skip them.
            HashSet<int> TMPprognoz = new HashSet<int>();
            int MSEMADZnach = CporadokToch;//Изначально по точности
            int MSEMADZnachIndex = 1;
            // Each round keeps the best candidate under the current criterion, refits it on all of
            // Data and stops if the result passes. Otherwise it excludes that winner and moves
            // from accuracy to MSE to MAD to AMAPE, after which every further round stays on
            // AMAPE.
            while (true)
            {
                if ((MSEMADZnach == 5))
                {
                    MSEMADZnach = CporadokToch;//возвращение к точности
                }

                foreach (var tmpitem in prognoz)
                {
                    // k is the index of tmpitem in prognoz. A candidate takes part only if its
                    // accuracy is nonzero, it has not been excluded, and its test forecast passed
                    // ForecastChecker.
                    if (((tmpitem.tochAv != 0 && (!TMPprognoz.Contains(k)) && tmpitem.ForecastChecker == true)))
                    {
                        // All comparisons are strict, so when scores tie, the earlier (smaller) p
                        // is kept.
                        if ((MSEMADZnach == CporadokMSE && mse11 > tmpitem.mse))
                        {
                            p1 = tmpitem.koef; //лучше модель
                            accuracyZnach = tmpitem.tochAv;
                            amape11 = tmpitem.amape;
                            mad = tmpitem.mad;
                            mse11 = tmpitem.mse;

                            koefIndex = k; //лучший индекс
                        }
                        else if ((MSEMADZnach == CporadokMAD && mad > tmpitem.mad))
                        {
                            p1 = tmpitem.koef; //лучше модель
                            accuracyZnach = tmpitem.tochAv;
                            amape11 = tmpitem.amape;
                            mad = tmpitem.mad;
                            mse11 = tmpitem.mse;
                            koefIndex = k; //лучший индекс
                        }
                        else if ((MSEMADZnach == CporadokToch && accuracyZnach < tmpitem.tochAv))
                        {
                            p1 = tmpitem.koef; //лучше модель
                            accuracyZnach = tmpitem.tochAv;
                            amape11 = tmpitem.amape;
                            mad = tmpitem.mad;
                            mse11 = tmpitem.mse;
                            koefIndex = k; //лучший индекс
                        }
                        else if ((MSEMADZnach == CporadokAMAPE && amape11 > tmpitem.amape))
                        {
                            p1 = tmpitem.koef; //лучше модель
                            accuracyZnach = tmpitem.tochAv;
                            amape11 = tmpitem.amape;
                            mad = tmpitem.mad;
                            mse11 = tmpitem.mse;
                            koefIndex = k; //лучший индекс
                        }
                    }
                    k++;
                }
                //Окончательный прогноз
                ForecastResults prognoz2 = LAForecastModel(Data, p1, Fper, InXP, Sigma);
                // AMAPE rounds check the forecast with ForecastCheckerMinus; the other rounds use
                // ForecastChecker against the training series.
                if ((MSEMADZnach == CporadokAMAPE))
                {
                    if ((ForecastCheckerMinus(prognoz2.Forecast)))
                    {
                        break;
                    }
                    // Resets the benchmark to the first candidate, excludes the winner that just
                    // failed, and keeps the criterion at AMAPE.
                    k = 0;
                    mse11 = prognoz[k].mse;
                    accuracyZnach = prognoz[k].tochAv;
                    amape11 = prognoz[k].amape;
                    mad = prognoz[k].mad;
                    TMPprognoz.Add(koefIndex);
                    p1 = prognoz[k].koef;
                    koefIndex = k;
                    MSEMADZnach = CporadokAMAPE;
                    MSEMADZnachIndex++;
                    // There are at most kolOtbor rounds. If the limit is reached, p1 has just been
                    // reset to the first candidate, so the result uses p=4.
                    if ((MSEMADZnachIndex > kolOtbor))
                    {
                        break;
                    }
                }
                else
                {
                    if ((ForecastChecker(Data, prognoz2.Forecast, InXP, 3, TestSleceVsegoRyada.TestData)))
                    {
                        break;
                    }
                    // Same reset as in the AMAPE branch, but the criterion moves on by one code.
                    k = 0;
                    mse11 = prognoz[k].mse;
                    accuracyZnach = prognoz[k].tochAv;
                    amape11 = prognoz[k].amape;
                    mad = prognoz[k].mad;
                    TMPprognoz.Add(koefIndex);
                    p1 = prognoz[k].koef;
                    koefIndex = k;
                    MSEMADZnach += 1;
                    MSEMADZnachIndex++;
                    if ((MSEMADZnachIndex > kolOtbor))
                    {
                        break;
                    }
                }
            }
            // Refits with the final p1; when the loop ended on a passing check, this repeats the
            // prognoz2 computation.
            return LAForecastModel(Data, p1, Fper, InXP, Sigma);
        }//end func

        /// <summary>
        /// Holds back a fixed share of 0.2 for testing p, then forecasts through LATest.
        /// </summary>
        public ForecastResults LAModAvtoNatur(//линеаризация автоматическая
        List<double> Data,
        int Fper, //горизонт прогнозирования
        int InXP, //сезоннность
        double Sigma
        )
        {
            double ProTestOtrezok = 0.2;
            return LATest(Data, Fper, InXP, ProTestOtrezok, Sigma);
        }//end function LAModAvtoNatur

        //модуль взвешенной медианы
        static List<CCouple> SortCouple(List<double> listData)
        {
            // Counts how often each distinct value occurs and orders the counts from highest to
            // lowest. OrderByDescending is stable, so equal counts keep the order in which the
            // values first appeared.
            List<CCouple> sortRezult = (from x in listData
                                        group x
                                        by x into g
                                        select new CCouple
                                        {
                                            Value = g.Key,
                                            Count = g.Count()
                                        }
           into r
                                        orderby r.Count descending

                                        select r).ToList();
            return sortRezult;
        }
        //взвешенная медиана для одного элемента прогноза
        static double CMFor(List<double> Data)
        {
            // Collects the value before the last one, then the neighbours of each earlier
            // occurrence of the last value, and returns the most frequent collected value. With a
            // single point or an empty list it returns 0.
            int n = Data.Count;
            double Ymd = 0;
            List<double> pm0 = new List<double>();
            if (n > 1)
            {
                double prevZnach = Data[n - 1];
                pm0.Add(Data[(n - 2)]);
                // The scan covers indexes 1 to n-3. After a match it skips the next index.
                for (var SK = 1; SK < n - 2; SK++)
                {
                    if (Data[SK] == prevZnach)
                    {

                        pm0.Add(Data[(SK - 1)]);
                        pm0.Add(Data[(SK + 1)]);
                        SK = SK + 1;
                    }
                }//end for
                List<CCouple> sredn = SortCouple(pm0.ToList());
                // Example: [5,3,7,3,8,3] has 3 as its last value; pm0 gets 8, then 5 and 7 (SK=1),
                // then 7 and 8 (SK=3). Both 8 and 7 occur twice, and 8 appeared first, so the
                // result is 8.
                Ymd = sredn[0].Value;
                return Ymd;
            }
            else
            {
                return Ymd;
            }

        }//end function CMFor

        /// <summary>
        /// Repeats CMFor Fper times. Each result is appended to Data, so the next step treats it as
        /// the latest value; the caller's list grows by Fper.
        /// </summary>
        public static List<double> CMForForecast(//модуль взвешенной медианы
     List<double> Data,//исходный массив данных
     int Fper //горизонт прогнозирования
     )
        {
            int n = Data.Count; // длина исходного массива
            List<double> m_forecast = new List<double>(); //прогноз
            //Взвешенная медиана для одного элемента прогноза
            for (var t = n; t < n + Fper; t++)
            {
                double vozvrat = CMFor(Data);
                m_forecast.Add(vozvrat);
                Data.Add(vozvrat);
            }//end for

            return m_forecast;
        }//end function CMForForecast

        /// <summary>
        /// Same structure as LAForecastModel but with CMForForecast and no window size. The
        /// in-sample part starts at InXP, or at n/3 when InXP is 0.
        /// </summary>
        public ForecastResults CMForecastModel(//модуль взвешенной медианы
            List<double> Data,
            int Fper, //горизонт
            int InXP, //сезоннность
            double Sigma
          )
        {
            List<double> forecast = new List<double>(); //массив для прогнозных значений
            List<double> TSData = new List<double>();
            List<double> noSeason = new List<double>(); //прогноз без сезонности
            List<double> gran = new List<double>();
            List<double> graph1 = new List<double>();
            List<double> graph2 = new List<double>();
            List<double> NewData = new List<double>();
            List<double> graph = new List<double>();
            int n = Data.Count;
            int iinxp = InXP; //интервал построения прогнозной линии

            // When InXP is 0, InXP becomes 1 for the season index, which makes every forecast step
            // use gran[0].
            if ((iinxp) == 0)
            {
                iinxp = n / 3;
                InXP = 1;
            }
            if (iinxp > n)
            {
                iinxp = n - 1;
            }
            for (var t = 0; t < iinxp; t++)
            {
                noSeason.Add(Data[t]);
            }
            for (var t = iinxp; t < n; t++)
            {
                noSeason.AddRange(CMForForecast(Data.GetRange(0, t).ToList(), 1));
            }
            TSData.AddRange(noSeason);
            gran = (Sigma3.GranSigma(Data, noSeason, InXP, Sigma)).ToList();
            // Uses a copy, so Data stays at n items.
            forecast = CMForForecast(Data.ToList(), Fper);
            int forecastIndex = 0;

            for (var t = n; t < n + Fper; t++)
            {
                int seasonIndex = t - InXP * (t / InXP);
                graph1.Add(forecast[forecastIndex] + gran[seasonIndex]);
                graph2.Add(forecast[forecastIndex] - gran[seasonIndex]);
                graph.Add(0);
                forecastIndex++;
            }
            TSData.AddRange(forecast);
            return new ForecastResults(forecast, graph1, graph2, noSeason, TSData, graph, NewData, "CM", 0, 0, 0, InXP);
        }//end function CMForecastModel

        /// <summary>
        /// For each step, looks for the earlier position whose value matches the newest one and
        /// whose backward run of matching values is longest, then predicts the value that came
        /// right after that position. Matching compares values rounded with
        /// TochnostHelper.RoundToIncrement; if no run of at least two is found, the rounding
        /// argument is lowered by one and the search is repeated.
        /// </summary>
        public static List<double> MPFor(//поиск совпадающих участков
            List<double> Data,//исходный массив данных
            int Fper //горизонт прогнозирования
            )
        {
            int n = Data.Count; // длина исходного массива
            List<double> m_forecast = new List<double>(); //прогноз
            // t is always the index of the newest value, because each prediction is appended
            // before the next step.
            for (var t = n - 1; t < n + Fper - 1; t++)
            {
                double lastZnach = Data[t];
                int maxDlina = 0;
                int bestindex = 0;
                int tochnostOkrugl = 3;
                while (maxDlina < 2)
                {
                    // Only positions from the original series are searched (n stays fixed), and SK
                    // is always before t, so bestindex+1 always exists.
                    for (var SK = n - 2; SK >= 0; SK--)
                    {
                        if (TochnostHelper.RoundToIncrement(Data[SK], tochnostOkrugl) == TochnostHelper.RoundToIncrement(lastZnach, tochnostOkrugl))
                        {
                            int tekIndex = t;
                            List<double> sovpadenie = new List<double>();
                            // Walks backwards from t and SK in parallel while the rounded values
                            // agree, and stops at the start of the list. For example, with
                            // [1,2,3,1,2] and SK=1 the run has 2 values, so the prediction is
                            // Data[2] = 3.
                            for (var prevIndex = SK; TochnostHelper.RoundToIncrement(Data[tekIndex], tochnostOkrugl) == TochnostHelper.RoundToIncrement(Data[prevIndex], tochnostOkrugl); prevIndex--)
                            {
                                sovpadenie.Add(Data[prevIndex]);
                                tekIndex--;
                                if (tekIndex < 0 || prevIndex == 0)
                                {
                                    break;
                                }
                            }
                            // The comparison is strict and SK counts down, so among runs of equal
                            // length the most recent match wins.
                            if (sovpadenie.Count > maxDlina)
                            {
                                bestindex = SK;
                                maxDlina = sovpadenie.Count;
                            }
                        }
                    }//end for SK
                    // After the pass with argument -7, bestindex is set to n-2 whatever that pass
                    // found, so the prediction repeats the last original value.
                    if (tochnostOkrugl < -6)
                    {
                        bestindex = n - 2;
                        break;
                    }
                    tochnostOkrugl--;
                }//end while
                m_forecast.Add(Data[bestindex + 1]);
                Data.Add(Data[bestindex + 1]);
            }//end for
            return m_forecast;
        }//end function MPFor

        /// <summary>
        /// Same structure as CMForecastModel but with MPFor step predictions.
        /// </summary>
        public ForecastResults MPForecastModel(//поиск совпадающих участков
            List<double> Data,
            int Fper, //горизонт
            int InXP, //сезоннность
            double Sigma
          )
        {
            List<double> forecast = new List<double>(); //массив для прогнозных значений
            List<double> TSData = new List<double>();
            List<double> noSeason = new List<double>(); //прогноз без сезонности
            List<double> gran = new List<double>();
            List<double> graph1 = new List<double>();
            List<double> graph2 = new List<double>();
            List<double> NewData = new List<double>();
            List<double> graph = new List<double>();
            int n = Data.Count;
            int iinxp = InXP; //интервал построения прогнозной линии

            if ((iinxp) == 0)
            {
                iinxp = n / 3;
                InXP = 1;
            }
            if (iinxp > n)
            {
                iinxp = n - 1;
            }
            for (var t = 0; t < iinxp; t++)
            {
                noSeason.Add(Data[t]);
            }
            for (var t = iinxp; t < n; t++)
            {
                noSeason.AddRange(MPFor(Data.GetRange(0, t).ToList(), 1));
            }
            TSData.AddRange(noSeason);
            gran = (Sigma3.GranSigma(Data, noSeason, InXP, Sigma)).ToList();
            forecast = MPFor(Data.ToList(), Fper);
            int forecastIndex = 0;

            for (var t = n; t < n + Fper; t++)
            {
                int seasonIndex = t - InXP * (t / InXP);
                graph1.Add(forecast[forecastIndex] + gran[seasonIndex]);
                graph2.Add(forecast[forecastIndex] - gran[seasonIndex]);
                graph.Add(0);
                forecastIndex++;
            }
            TSData.AddRange(forecast);
            return new ForecastResults(forecast, graph1, graph2, noSeason, TSData, graph, NewData, "MP", 0, 0, 0, InXP);
        }//end function MPForecastModel

        /// <summary>
        /// Keeps whole seasons of raw data based on how each season's normalised shape correlates
        /// with all the other seasons. The leftover tail that does not fill a season is always
        /// appended. If nothing is kept, the original list is returned.
        /// </summary>
        public List<double> CleanData(List<double> Data, int InXP)
        {
            int n = Data.Count;
            double dolaNull = TochnostHelper.dolaNull(Data); //доля нулевых значений
            // Requires at least two full seasons; otherwise Data is returned unchanged.
            if (n / InXP >= 2)
            {
                List<double> cleanData = new List<double>();
                List<double> normData = new List<double>();
                List<double> ostatok = new List<double>();
                int lastIndex = 0;
                // normData covers only full seasons, so normSize is a multiple of InXP and the
                // loops below can read whole blocks.
                normData = SesTrendLineNorm(Data, InXP);
                int normSize = normData.Count();
                if (normSize < n)
                {
                    ostatok.AddRange(Data.GetRange(normSize, n - normSize));
                }
                for (var t = 0; t < normSize; t += InXP)
                {
                    List<double> sezon = new List<double>();
                    List<double> sezonData = new List<double>();
                    List<double> coeffs = new List<double>();
                    for (var i = t; i < t + InXP; i++)
                    {
                        sezon.Add(normData[i]);
                        sezonData.Add(Data[i]);
                        lastIndex = i + 1;
                    }
                    for (var SK = 0; SK < normSize; SK += InXP)
                    {
                        List<double> drugoySezon = new List<double>();
                        for (var local = SK; local < SK + InXP; local++)
                        {
                            drugoySezon.Add(normData[local]);
                        }
                        double coeff = 0;
                        // The plain Pearson score is used when at most 20% of the values are zero;
                        // otherwise the variant that ignores zeros is used.
                        if (dolaNull <= 0.2)
                        {
                            coeff = ComputeCoeff(sezon, drugoySezon);
                        }
                        else
                        {
                            coeff = ComputeCoeffNol(sezon, drugoySezon);
                        }
                        // A season compared with itself scores exactly 1; dropping scores of
                        // exactly 1 removes that self-comparison.
                        if (coeff != 1)
                        {
                            coeffs.Add(coeff);
                        }
                    }//end for SK
                    // When the scores sum to 0, the season is skipped without changing what has
                    // been kept so far.
                    if (coeffs.Sum() != 0)
                    {
                        // A season with a positive mean score is kept, and so is the last full
                        // season whatever its score.
                        if (coeffs.Average() > 0 || lastIndex == normSize)
                        {
                            cleanData.AddRange(sezonData);
                        }
                        else
                        {
                            // A season with a non-positive mean score discards everything kept so
                            // far, so the result restarts after it.
                            cleanData.Clear();
                        }
                    }
                }//end for
                if (ostatok.Count() > 0)
                {
                    cleanData.AddRange(ostatok);
                }
                if (cleanData.Count > 0)
                {
                    return cleanData;
                }
                return Data;
            }
            return Data;
        }//end function CleanData

        /// <summary>
        /// Divides each value by its trend value (0 where the trend is not positive), then divides
        /// each full season's ratios by that season's mean. The output has (n/InXP)*InXP values; a
        /// trailing partial season is dropped.
        /// </summary>
        public static List<double> SesTrendLineNorm(List<double> Data, int InXP)
        {

            List<double> porTrend = new List<double>();
            List<double> porTrendNorm = new List<double>();
            List<double> TSData = new List<double>();
            int sizemas = Data.Count();
            porTrend = TrendHelper.TrendLine(Data);
            for (var t = 0; t < sizemas; t++)
            {
                if (porTrend[t] <= 0)
                {
                    porTrendNorm.Add(0);
                }
                else
                {
                    porTrendNorm.Add(Data[t] / porTrend[t]);
                }
            }
            int NfM1 = 1;
            List<double> elemenSumVspom = new List<double>();
            for (var t = 0; t < sizemas; t++)
            {
                // (t+1)/InXP first reaches NfM1 at the last index of season NfM1; with InXP=4 the
                // seasons close at t=3 and t=7.
                if (NfM1 == (t + 1) / InXP)
                {
                    elemenSumVspom.Add(porTrendNorm[t]);

                    // If the mean is 0, the season's values are written as 0.
                    double sredneezna = elemenSumVspom.Average();
                    for (var i = (NfM1 - 1) * InXP; i < InXP * NfM1; i++)
                    {
                        if (sredneezna != 0)
                        {
                            TSData.Add(porTrendNorm[i] / sredneezna);
                        }
                        else
                        {
                            TSData.Add(0);
                        }//end else
                    }//end for i
                    elemenSumVspom.Clear();
                    NfM1 = NfM1 + 1;
                }//end if
                else
                {
                    elemenSumVspom.Add(porTrendNorm[t]);
                }//end else!!

            }//end for t
            return TSData;
        }//end function SesTrendLineNorm

        /// <summary>
        /// Like SesTrendLineNorm, but seasons are aligned to the end of the series, so a leading
        /// partial season is dropped. The output is in time order; for example, n=10 and InXP=4
        /// covers Data[2..9]. It requires n ≥ InXP, because otherwise Average runs on an empty list
        /// and throws.
        /// </summary>
        public static List<double> SesTrendLineNormObr(List<double> Data, int InXP)
        {
            List<double> porTrend = new List<double>();
            List<double> porTrendNorm = new List<double>();
            List<double> TSData = new List<double>();
            int sizemas = Data.Count();

            porTrend = TrendHelper.TrendLine(Data);

            int iSezons = sizemas / InXP;
            // Ratios are stored newest first, so porTrendNorm[0] belongs to the last data point.
            for (var t = sizemas - 1; t >= sizemas - iSezons * InXP; t--)
            {
                if (porTrend[t] <= 0)
                {
                    porTrendNorm.Add(0);
                }
                else
                {
                    porTrendNorm.Add(Data[t] / porTrend[t]);
                }
            }//end for
            int porTrendNormSize = porTrendNorm.Count;
            int NfM1 = porTrendNormSize / InXP - 1;

            List<double> elemenSumVspom = new List<double>();
            for (var t = porTrendNormSize - 1; t >= 0; t--)
            {

                // For t ≥ 1 this matches when t is the lowest index of a stored season. For t = 0
                // it gives 1, which never equals NfM1 once NfM1 reaches 0, so the oldest season is
                // left in elemenSumVspom.
                int lastIteration = (t - 1) / InXP + 1;
                if (NfM1 == lastIteration)
                {
                    elemenSumVspom.Add(porTrendNorm[t]);

                    double sredneezna = elemenSumVspom.Average();
                    // The closed season spans indexes t..t+InXP-1, and writing them from high to
                    // low restores time order.
                    int iStart = t + elemenSumVspom.Count - 1;
                    for (var i = iStart; i >= t; i--)
                    {
                        if (sredneezna != 0)
                        {
                            TSData.Add(porTrendNorm[i] / sredneezna);
                        }
                        else
                        {
                            TSData.Add(0);
                        }
                    }//end for i

                    elemenSumVspom.Clear();
                    NfM1 = NfM1 - 1;
                }//end if
                else
                {
                    elemenSumVspom.Add(porTrendNorm[t]);
                }//end else!!

            }//end for t
            double element = elemenSumVspom.Average();

            // Normalises the oldest season with its own mean, writing indexes InXP-1..0 so that it
            // ends in time order. When there is only one season, this is the whole output.
            for (var f = InXP - 1; f >= 0; f--)
            {
                if (element != 0)
                {
                    TSData.Add(porTrendNorm[f] / element);
                }
                else
                {
                    TSData.Add(0);
                }
            }

            return TSData;
        }//end function SesTrendLineNormObr

        /// <summary>
        /// Pearson-style correlation that ignores zeros: the means include every value, but the
        /// products and squared deviations count only nonzero entries. It returns 0 when either
        /// list is all zeros.
        /// </summary>
        public double ComputeCoeff(
                List<double> values1,//исходный массив данных с учетом коэффициента подобия
                List<double> values2//моделированый массив данных с учетом коэффициента подобия
                )
        {
            int Count1 = values1.Where(x => x != 0).Count();
            int Count2 = values2.Where(x => x != 0).Count();
            if (Count1 == 0 || Count2 == 0)
            {
                return 0;
            }
            //среднее
            double avg1 = values1.Average();
            double avg2 = values2.Average();
            //Формула числителя
            double sum1 = values1.Zip(values2, (x1, y1) => (x1 != 0 && y1 != 0) ? (x1 - avg1) * (y1 - avg2) : 0).Sum();
            //Формулы знаменателя (под корнем)
            double sumSpower1 = values1.Where(x => x != 0).Sum(x => Math.Pow((x - avg1), 2));
            // Each sum of squares skips that list's own zeros, while the numerator skips pairs
            // where either value is 0.
            double sumSpower2 = values2.Where(x => x != 0).Sum(y => Math.Pow((y - avg2), 2));
            //Формула знаменателя
            double sumNumerator = sum1 / Math.Sqrt(sumSpower1 * sumSpower2);
            return sumNumerator;
        }//end function ComputeCoeff
        /// <summary>
        /// Plain Pearson correlation of two equal-length lists; [1,2,3] against [2,4,6] gives 1. If
        /// either list is constant, the result is 0/0 = NaN.
        /// </summary>
        public static double ComputeCoeffNol(
                List<double> values1,//исходный массив данных с учетом коэффициента подобия
                List<double> values2//моделированый массив данных с учетом коэффициента подобия
                )
        {

            //среднее
            double avg1 = values1.Average();
            double avg2 = values2.Average();
            //Формула числителя
            double sum1 = values1.Zip(values2, (x1, y1) => (x1 - avg1) * (y1 - avg2)).Sum();

            //Формулы знаменателя (под корнем)
            double sumSpower1 = values1.Sum(x => Math.Pow((x - avg1), 2));
            double sumSpower2 = values2.Sum(y => Math.Pow((y - avg2), 2));
            //Формула знаменателя
            double sumNumerator = sum1 / Math.Sqrt(sumSpower1 * sumSpower2);
            return sumNumerator;
        }//end function ComputeCoeffNol

        /// <summary>
        /// Tries each cycle length from 4 to n/2, forecasts the split's test part with
        /// BestModelPoln1Shag, and returns the length with the smallest AMAPE. It returns 4 when no
        /// length is tried, which happens when n &lt; 8.
        /// </summary>
        public int AvtoInXP(List<double> Data, HashSet<string> ModelException)
        {
            //число сезонов в цикле
            int kolSzCikl = 4;
            int MaxBall = kolSzCikl;
            double accuracyMax = 0;
            int n = Data.Count;
            List<SesonInXP> massShab = new List<SesonInXP>();
            int massShabIndex = 0;
            for (var kolSzCiklIndex = kolSzCikl; kolSzCiklIndex <= n / 2; kolSzCiklIndex++)
            {
                List<double> diviation = new List<double>();
                List<double> avgCiklin = new List<double>();
                for (var i = 0; i < kolSzCiklIndex; i++) //Составление сезонов периодичности
                {
                    List<double> sezonPeriodic = new List<double>();
                    // Each phase i collects every kolSzCiklIndex-th value. Because kolSzCiklIndex
                    // ≤ n/2, each phase has at least two values.
                    for (var seSon = i; seSon < n; seSon += kolSzCiklIndex)
                    {
                        sezonPeriodic.Add(Data[seSon]);
                    }//end for seSon
                    if (sezonPeriodic.Count > 1)
                    {
                        for (var local = sezonPeriodic.Count - 1; local > 0; local--)
                        {
                            diviation.Add(Math.Abs(sezonPeriodic[local] - sezonPeriodic[(local - 1)]));
                        }//end for local
                    }//end if
                    // Relative range of the phase: 1 - min/max; for example, min 2 and max 8 give
                    // 0.75. It is skipped when the max is 0.
                    if (sezonPeriodic.Max() != 0)
                    {
                        avgCiklin.Add(1 - (sezonPeriodic.Min() / sezonPeriodic.Max()));
                    }
                }//end for i

                SlicedTestData TSData = SlicedTestData.Slice(Data, kolSzCiklIndex);
                //Для каждого цикла составляем прогноз
                ForecastResults cycleForecast = BestModelPoln1Shag(TSData.NewData, kolSzCiklIndex, kolSzCiklIndex, (double)kolSzCiklIndex / Data.Count, 3, ModelException);
                //Данные для исходного прогноза параметры точности
                double accuracy2 = TochnostHelper.AMAPE(TSData.TestData, cycleForecast.Forecast);
                // The variation statistics are stored for each length, but the choice below uses
                // only Tochnost2.
                SesonInXP sesonInXP = new SesonInXP
                {
                    iCickl = kolSzCiklIndex, //текущий цикл
                    Diviation = diviation, //графк вариации в пределах сезона
                    Razmah = avgCiklin,// основная
                    SumD = diviation.Sum(), //Сумма вариации в пределах сезона
                    Sum2D = diviation.Select(x => (x * x)).Average(), //Средняя квадратов вариаций в пределах сезона
                    AvgD = diviation.Average(), //Средняя вариаций в пределах сезона
                    RazmahError = avgCiklin.Average(), // Отношение среднего размаха в пределах сезона
                    Tochnost2 = accuracy2 // Точность для цикла

                };
                massShab.Add(sesonInXP);
                //Главный поиск
                if (massShabIndex == 0)
                {
                    // The first length tried starts as the best.
                    MaxBall = massShab[massShabIndex].iCickl;
                    double sumVariat = massShab[massShabIndex].SumD;
                    double sumVariat2 = massShab[massShabIndex].Sum2D;
                    double avgVariat = massShab[massShabIndex].AvgD;
                    double errorVariat = massShab[massShabIndex].RazmahError;
                    accuracyMax = massShab[massShabIndex].Tochnost2;
                }
                // The comparison is strict, so when AMAPE ties, the shorter cycle length is kept.
                if ((accuracyMax > massShab[massShabIndex].Tochnost2))
                {
                    MaxBall = massShab[massShabIndex].iCickl;
                    double sumVariat = massShab[massShabIndex].SumD;
                    double sumVariat2 = massShab[massShabIndex].Sum2D;
                    double avgVariat = massShab[massShabIndex].AvgD;
                    double errorVariat = massShab[massShabIndex].RazmahError;
                    accuracyMax = massShab[massShabIndex].Tochnost2;
                }//end if
                massShabIndex++;
            }//end for
            return MaxBall;
        }//end func
    }//end class
}//end namespace
