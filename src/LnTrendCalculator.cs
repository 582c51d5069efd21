/*
 * Does the same seasonal-index calculation as the linear calculator, but detrends against a
 * logarithmic fit a·ln(x)+b over x = 1..n from TrendHelper.TrendLn. It averages ratios or
 * differences at each cycle position, and rescales multiplicative indices to a mean of 1. There is
 * no LA branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace F4_PRO
{
    class LnTrendCalculator : ITrendCalculator
    {
        public List<double> CalculateSeasonTrend(List<double> Data, int InXP, int M1Ad2)
        {
            return SesTrendLN(Data, InXP, (AdditivityMultiplicativity)M1Ad2);
        }

        /// <summary>
        /// Returns InXP values. Any mode other than Multiplication, LA included, is treated as
        /// additive.
        /// </summary>
        public List<double> SesTrendLN(List<double> Data, int InXP, AdditivityMultiplicativity M1Ad2)
        {
            List<double> TrendList = new List<double>();
            List<double> indx = new List<double>();
            List<double> Ras = new List<double>();
            int j0 = Data.Count();

            // One fitted value per data point, index-aligned with Data.
            TrendList = TrendHelper.TrendLn(Data);

            if (j0 >= InXP)
            { 
            for (int i = 0; i < j0; i++)
            {
                if (M1Ad2 == AdditivityMultiplicativity.Multiplication)
                {
                    if (TrendList[i] <= 0)
                    { indx.Add(0); }
                    else { indx.Add(Data[i] / TrendList[i]); }
                }
                else
                    indx.Add(Data[i] - TrendList[i]);
            }
            for (int i = 0; i < InXP; i++)
            {
                List<double> VR1 = new List<double>();
                // Position i gathers indices i, i+InXP, i+2·InXP and so on. Since j0 >= InXP, each
                // group is non-empty.
                for (int j = i; j < j0; j += InXP)
                {
                    VR1.Add(indx[j]);
                }
                Ras.Add(VR1.Average());
            }
            if (M1Ad2 == AdditivityMultiplicativity.Multiplication)
            {
                // Multiplicative indices are divided by their mean, so they sum to InXP. This is
                // skipped when the mean is exactly 0.
                double Sr = Ras.Average();
                if (Sr != 0)
                {
                    for (int i = 0; i < InXP; i++)
                    {
                        Ras[i] = Ras[i] / Sr;
                    }
                }
            }
        }
            else { 
                // Too little data for a full cycle, so it returns 1s for multiplication and 0s
                // otherwise.
                for (int i = 0; i < InXP; i++)
                {
                   if (M1Ad2 == AdditivityMultiplicativity.Multiplication)
                        Ras.Add(1);
                   else
                        Ras.Add(0);
                    
                }
            }
            return Ras;
        }
    }
}
