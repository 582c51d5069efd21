/*
 * Computes one seasonal index for each position in a cycle of length InXP by fitting a
 * straight-line trend and averaging each point's deviation from it at the same cycle position.
 * CalculateSeasonTrend casts the int mode to AdditivityMultiplicativity and hands off to
 * SesTrendLine. LA mode passes the work to FunctionsForecast. The other modes compute ratios
 * (multiplicative) or differences (otherwise) inline. A series shorter than one cycle gets neutral
 * indices.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace F4_PRO
{
    class LinearTrendCalculator : ITrendCalculator
    {
        /// <summary>
        /// The int is cast to the enum without a range check, so any value that is neither LA nor
        /// Multiplication takes the additive (difference) branch.
        /// </summary>
        public List<double> CalculateSeasonTrend(List<double> Data, int InXP, int M1Ad2)
        {
            return SesTrendLine(Data, InXP, (AdditivityMultiplicativity)M1Ad2);
        }
       private List<double> SesTrendLine(List<double> Data, int InXP, AdditivityMultiplicativity additivityMultiplicativity)
        {
            List<double> TrendList = new List<double>();
            List<double> indx = new List<double>();
            List<double> SesRUT = new List<double>();
            int j0 = Data.Count();

            // Fitted over x = 1..n, so TrendList[i] lines up with Data[i].
            TrendList = Data.TrendLine();

            if (j0 >= InXP)
            {
                if (additivityMultiplicativity == AdditivityMultiplicativity.LA)
                {

                    indx = FunctionsForecast.SesTrendLineNormObr(Data.ToList(), InXP);
                    SesRUT = FunctionsForecast.LAFor(indx.ToList(), InXP, InXP);
                }
                else
               {
                   
                    for (int i = 0; i < j0; i++)
                    {
                        if (additivityMultiplicativity == AdditivityMultiplicativity.Multiplication)
                        {
                            // A zero or negative trend value gives a ratio of 0 instead of a
                            // division by zero or a sign-flipped ratio.
                            if (TrendList[i] <= 0)
                            { indx.Add(0); }
                            else { indx.Add(Data[i] / TrendList[i]); }
                        }
                        else
                        {
                            indx.Add(Data[i] - TrendList[i]);
                        }
                    }
                   
                    for (int i = 0; i < InXP; i++)
                    {
                        List<double> VR1 = new List<double>();
                        // Takes every InXP-th residual starting at i, so with 10 points and InXP =
                        // 4, position 1 averages indices 1, 5 and 9. Because j0 >= InXP here, each
                        // position gets at least one value and Average never sees an empty list.
                        for (int j = i; j < j0; j += InXP)
                        {
                            VR1.Add(indx[j]); 
                        }
                        SesRUT.Add(VR1.Average());
                    }
                    if (additivityMultiplicativity == AdditivityMultiplicativity.Multiplication)
                    {
                        // Rescales the multiplicative indices so they average 1. For example, 0.9
                        // and 1.2 (mean 1.05) become about 0.857 and 1.143. A mean of 0 skips the
                        // rescaling.
                        double Sr = SesRUT.Average();
                        if (Sr != 0)
                        {
                            for (int i = 0; i < InXP; i++)
                            {
                                SesRUT[i] = SesRUT[i] / Sr;
                            }
                        }
                    }
                }
            }
            else {
                   // Neutral indices: 1 leaves values unchanged under multiplication and 0 leaves
                   // them unchanged under addition.
                   for (int i = 0; i < InXP; i++)
                    {
                        if (additivityMultiplicativity == AdditivityMultiplicativity.Multiplication)
                        { SesRUT.Add(1); }
                        else { SesRUT.Add(0); }
                    }
               }
       
            

            return SesRUT;
        }
    }
}
