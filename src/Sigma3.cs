/*
 * Builds error bands from squared residuals between Data and Model, scaled by the Sigma
 * multiplier. GranSigma gives one width per cycle position when there are enough points.
 * GranSigmaNePoln always gives one pooled width, repeated per point. Model must be at least as
 * long as Data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace F4_PRO
{
   public class Sigma3
    {
        public static List<double> GranSigma(List<double> Data, List<double> Model, int InXP, double Sigma)
         {
            List<double> indx = new List<double>();
            List<double> SigmaGran = new List<double>();
            for (int j = 0; j < Data.Count; j++)
            { indx.Add(Math.Pow((Data[j] - Model[j]), 2)); }

             // At least three full cycles are required for per-position widths. Otherwise the
             // pooled sample deviation is repeated InXP times.
             if (Data.Count >= InXP * 3)
            {
                for (int i = 0; i < InXP; i++)
                 {
                    int s = 0; double sig = 0;
                     for (int j = i; j < Data.Count; j += InXP)
                    {
                         s++; sig += indx[j];
                    }
                    // With s residuals at a position, the width is sqrt(sum/(s−1))·Sigma. For
                    // example, 8 over 3 points gives 2·Sigma.
                    if (s == 0 || sig == 0)
                    { SigmaGran.Add(0); }
                    else
                        if (s == 1)
                        { SigmaGran.Add(Math.Sqrt(sig) * Sigma); }
                        else
                        { SigmaGran.Add(Math.Sqrt(sig / (s - 1)) * Sigma); }
                }
            }
            else
                for (int i = 0; i < InXP; i++)
                { SigmaGran.Add(Math.Sqrt(indx.Sum() / (indx.Count - 1)) * Sigma); }
            return SigmaGran;
        }

        /// <summary>
        /// With one data point, the divisor indx.Count − 1 is 0, which gives NaN or Infinity.
        /// </summary>
        public static List<double> GranSigmaNePoln(List<double> Data, List<double> Model, double Sigma)
        {
            List<double> indx = new List<double>();
            List<double> SigmaGran = new List<double>();
            for (int j = 0; j < Data.Count; j++)
            { indx.Add(Math.Pow((Data[j] - Model[j]), 2)); }

            for (int j = 0; j < Data.Count; j ++)
            { SigmaGran.Add(Math.Sqrt(indx.Sum() / (indx.Count - 1)) * Sigma); }

            return SigmaGran;
        }
    }
}
