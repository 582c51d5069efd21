/*
 * Evaluates regression fits from RegressionHelper at x = 1..n. This gives one trend value per data
 * point, either linear (A·x+B) or logarithmic (A·ln(x)+B).
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace F4_PRO
{
    public static class TrendHelper
    {
        public static List<double> TrendLine(this List<double> Data)
        {
            RegressionCoefficients regressionCoeff = RegressionHelper.LinearRegressionLight(Data.ToArray());
            // Range starts at 1 to match the x values used in the fit.
            return Enumerable.Range(1, Data.Count()).Select(x => regressionCoeff.A * x + regressionCoeff.B).ToList();
        }

        public static List<double> TrendLn(List<double> Data)
        {
            RegressionCoefficients regressionCoeff = RegressionHelper.LNRegressionLight(Data.ToArray());
            return Enumerable.Range(1, Data.Count()).Select(x => regressionCoeff.A * Math.Log(x) + regressionCoeff.B).ToList();
        }
    }

}
