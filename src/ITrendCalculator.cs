/*
 * One method maps a list of doubles and two integers to a list.
 */
using System.Collections.Generic;

namespace F4_PRO
{
    interface ITrendCalculator
    {
        List<double> CalculateSeasonTrend(List<double> Data, int InXP, int M1Ad2);
    }
}
