/*
 * Classifies a list of values into ABC groups by each item's cumulative share of the total, with
 * an optional AA group for items whose own share meets a threshold. AAABCDE splits off the AA
 * items and then delegates to AbcAnalysis. Both methods read their limits from the AbcParameters
 * instance built in the constructor, which callers may adjust before running an analysis. Results
 * are arrays aligned with the input order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace F4_PRO.Analyzer
{
    public class CAbcAnalyzer
    {
        #region Public Properties

        public CAbcParameters AbcParameters
        { get; private set; }

        public CXyzParameters XyzParameters
        { get; private set; }

        #endregion // Public Properties
        #region Constructor

        public CAbcAnalyzer()
        {

            this.AbcParameters = new CAbcParameters();
            this.XyzParameters = new CXyzParameters();

        }

        #endregion // Constructor

        #region Public Methods

        public EAbcResult[] AAABCDE(List<double> DataABC)
        {
            
            int CounterMaterials = DataABC.Count;
            EAbcResult[] AAABCDE = new EAbcResult[CounterMaterials];

            // UseAA is not set in the constructor, so it stays false unless a caller enables it.
            // Example with AA at 0.15: for values 60, 10, 10, 10, 10, the 60 has a share of 0.6,
            // so it is zeroed and marked, and the four 10s are ranked against a total of 40.
            if (AbcParameters.UseAA == true)
            {
                //Result: ABC + AA
                double Summ = DataABC.Sum();
                double[] Xes = new double[CounterMaterials];
                string[] AAAABBCC = new string[CounterMaterials];
               
    
                List<Double> newDataABC = DataABC.ToList();

                for (int i = 0; i < CounterMaterials; i++)
                {
                    Xes[i] = DataABC[i] / Summ;
                    // Shares here use the original total, taken before any item is zeroed.
                    if (Xes[i] >= this.AbcParameters.AA) 
                    { 
                        newDataABC[i] = 0;
                        AAAABBCC[i] = EAbcResult.AA.ToString();
                    }
                }
                AAABCDE = AbcAnalysis(new List<double>(newDataABC));
                for (int i = 0; i < CounterMaterials; i++)
                {
                    // Unmarked slots are null, so only AA items are overwritten, replacing the
                    // band given to their zeroed value.
                    if (AAAABBCC[i] == EAbcResult.AA.ToString())
                    {

                        AAABCDE[i] = EAbcResult.AA;
                    }
                }
            }
            else
            {
                //Result: ABC
                AAABCDE = AbcAnalysis(new List<double>(DataABC));
            }
            return AAABCDE;
        }
        public EAbcResult[] AbcAnalysis(List<double> DataABC)
        {
            // An empty list gives an empty result, because every loop and the first-item step are
            // skipped.
            int n = DataABC.Count; // Обощаем количество элементов

            EAbcResult[] Result = new EAbcResult[n]; // результат расчета 
            List<Int32> indices = new List<int>();
            for (int i = 0; i < n; i++) { indices.Add(i); }

            double Summ = DataABC.Sum(); // Сумма выручек

            double[] Xes = new double[n]; // Доля выручки
            for (int i = 0; i < n; i++) { Xes[i] = DataABC[i] / Summ; } //Доля выручки. Заполняем

            // Indices ordered by value, largest first. OrderByDescending is stable, so equal
            // values keep their input order.
            List<int> SortX = indices.OrderByDescending(x => DataABC[x]).ToList();

            //Накопительная сумма
            double[] SumAccumul = new double[n];
            // SumAccumul holds the share left after each ranked item, so Result1 becomes the
            // running cumulative share including that item. Example: 50, 30, 15, 5 give 0.5, 0.8,
            // 0.95, 1.0, which the default bands map to A, B, C, Unknown.
            if (n > 0) SumAccumul[SortX[0]] = 1 - Xes[SortX[0]];
            for (int i = 1; i < n; i++) { SumAccumul[SortX[i]] = SumAccumul[SortX[i - 1]] - Xes[SortX[i]]; }

            double[] Result1 = new double[n];
            for (int i = 0; i < n; i++)
            { Result1[SortX[i]] = 1 - SumAccumul[SortX[i]]; }

            for (int i = 0; i < SortX.Count; ++i)
            {
                // Only A includes its Start, so a value on a shared edge such as 0.50 goes to the
                // earlier band. A value outside every band becomes Unknown, including the NaN
                // shares that an all-zero input produces.
                if (Result1[SortX[i]] >= AbcParameters.A.Start && Result1[SortX[i]] <= AbcParameters.A.End)
                    Result[SortX[i]] = EAbcResult.A;
                else if (Result1[SortX[i]] > AbcParameters.B.Start && Result1[SortX[i]] <= AbcParameters.B.End)
                    Result[SortX[i]] = EAbcResult.B;
                else if (Result1[SortX[i]] > AbcParameters.C.Start && Result1[SortX[i]] <= AbcParameters.C.End)
                    Result[SortX[i]] = EAbcResult.C;
                else if (Result1[SortX[i]] > AbcParameters.D.Start && Result1[SortX[i]] <= AbcParameters.D.End)
                    Result[SortX[i]] = EAbcResult.D;
                else if (Result1[SortX[i]] > AbcParameters.E.Start && Result1[SortX[i]] <= AbcParameters.E.End)
                    Result[SortX[i]] = EAbcResult.E;
                else
                    Result[SortX[i]] = EAbcResult.Unknown;
            }
            return Result;
        }

        public List<EXyzResult> XyzAnalysis()
        {
            List<EXyzResult> result = new List<EXyzResult>();

            return result;
        }

        #endregion // Public Methods
    }
}
