/*
 * Holds two seasonal value lists together with the cycle length InXP they belong to.
 */
using System.Collections.Generic;

namespace F4_PRO
{
    public class SesResults
    {
        public List<double> Ses { get; private set; }
        public List<double> SesForecast { get; private set; }
        public int InXP { get; private set; }
        public SesResults(List<double> ses, List<double> SesForecastNew,int InXP)
        {
            Ses = ses;
            SesForecast = SesForecastNew;
            this.InXP = InXP;
        }

        /// <summary>
        /// Copies the references, so both objects share the same list instances.
        /// </summary>
        public SesResults(SesResults SesResult)
        {
            Ses = SesResult.Ses;
            SesForecast = SesResult.SesForecast;
            InXP = SesResult.InXP;
        }

    }
}
