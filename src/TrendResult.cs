/*
 * Holds a trend series alongside its two fit coefficients, A and B.
 */
using System.Collections.Generic;

namespace F4_PRO
{
    public class TrendResult
    {
        public List<double> Trend { get; private set; }
        public double A { get; private set; }
        public double B { get; private set; }
        public TrendResult(List<double> trend, double a, double b)
        {
            Trend = trend;
            A = a;
            B = b;
        }
    }
}
