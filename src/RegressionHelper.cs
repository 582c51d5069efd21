/*
 * Ordinary least-squares fits of y on x, or on ln(x), built from running sums. Here A is the slope
 * and B the intercept.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace F4_PRO
{
   public static class RegressionHelper
    {
      /// <summary>
      /// Fits over the half-open range [inclusiveStart, exclusiveEnd). An empty range makes count
      /// 0, and every mean becomes NaN. If all x values are equal, ssX is 0 and the slope is not
      /// finite.
      /// </summary>
      public static void LinearRegression(double[] xVals, double[] yVals,
                                       int inclusiveStart, int exclusiveEnd,
                                       out double R2, out double a, out double b)
        {
            a = 0; b = 0;
            double sumOfX = 0;
            double sumOfY = 0;
            double sumOfXSq = 0;
            double sumOfYSq = 0;
            double ssX = 0;
            double sumCodeviates = 0;
            double sCo = 0;
            double count = exclusiveEnd - inclusiveStart;

            for (int ctr = inclusiveStart; ctr < exclusiveEnd; ctr++)
            {
                double x = xVals[ctr];
                double y = yVals[ctr];
                sumCodeviates += x * y;
                sumOfX += x;
                sumOfY += y;
                sumOfXSq += x * x;
                sumOfYSq += y * y;
            }
            // ssX and sCo are the centred sums of squares and cross-products. The slope is their
            // ratio.
            ssX = sumOfXSq - ((sumOfX * sumOfX) / count);
            double RNumerator = (count * sumCodeviates) - (sumOfX * sumOfY);
            double RDenom = (count * sumOfXSq - (sumOfX * sumOfX))
             * (count * sumOfYSq - (sumOfY * sumOfY));
            sCo = sumCodeviates - ((sumOfX * sumOfY) / count);

            double meanX = sumOfX / count;
            double MeanY = sumOfY / count;
            // R is Pearson's correlation. If x or y is constant, RDenom is 0 and R2 comes out NaN
            // or infinite.
            double dblR = RNumerator / Math.Sqrt(RDenom);
            R2 = dblR * dblR;
            // Worked case with x = 1,2,3 and y = 2,4,6: ssX = 14−12 = 2 and sCo = 28−24 = 4, so
            // the slope a = 2 and b = 4 − 2·2 = 0.
            b = MeanY - ((sCo / ssX) * meanX);
            a = sCo / ssX;
        }

        public static void LinearRegressionLight(double[] yVals, out double a, out double b)
        {
            // The x values are 1..n, matching TrendHelper, which evaluates the fit at the same
            // positions.
            var xVals = Enumerable.Range(1, yVals.Length).Select(x => (double)x).ToArray();
            double r2;
            LinearRegression(xVals, yVals, 0, yVals.Length, out r2, out a, out b);
        }

        public static RegressionCoefficients LinearRegressionLight(double[] yVals)
        {
            var xVals = Enumerable.Range(1, yVals.Length).Select(x => (double)x).ToArray();
            double r2, a, b;
            LinearRegression(xVals, yVals, 0, yVals.Length, out r2, out a, out b);
            return new RegressionCoefficients(r2, a, b);
        }

        /// <summary>
        /// R2 is null because the log fit computes no correlation.
        /// </summary>
        public static RegressionCoefficients LNRegressionLight(double[] yVals)
        {
            double a, b;
            RegressionHelper.LNRegressionLight(yVals, out a, out b);

            return new RegressionCoefficients(null, a, b);
        }

        /// <summary>
        /// Regresses y on ln(x) for x = 1..n. With a single value, ln(1) = 0 makes ssX 0, and A and
        /// B become NaN.
        /// </summary>
        public static void LNRegressionLight(double[] yVals, out double a, out double b)
        {
            a = 0; b = 0;

            double sumOfX = 0;
            double sumOfY = 0;
            double sumOfXSq = 0;
            double ssX = 0;
            double sumCodeviates = 0;
            double sCo = 0;
            double count = yVals.Count();
            double xarc = 0;
            double x = 0;
            for (int ctr = 0; ctr < count; ctr++)
            {
                // x is incremented before Log, so the first term is ln(1) = 0 and ln(0) is never
                // taken.
                x++;
                xarc = Math.Log(x);
                double y = yVals[ctr];
                sumCodeviates += xarc * y;
                sumOfX += xarc;
                sumOfY += y;
                sumOfXSq += xarc * xarc;
            }
            ssX = sumOfXSq - ((sumOfX * sumOfX) / count);
            sCo = sumCodeviates - ((sumOfX * sumOfY) / count);

            double meanX = sumOfX / count;
            double MeanY = sumOfY / count;
            b = MeanY - ((sCo / ssX) * meanX);
            a = sCo / ssX;
        }
    }

    /// <summary>
    /// Fixed-after-construction result of a fit. R2 is null when the fit did not compute it.
    /// </summary>
    public class RegressionCoefficients {
        public readonly double? R2;
        public readonly double A;
        public readonly double B;

        public RegressionCoefficients(double? r2, double a, double b) {
        R2 = r2;
        A = a;
        B = b;
        }
    }
}
