/*
 * Checks how SettingsExtractor.ExtractCalculation turns the stored period and output choice into
 * its season length InXP and its five OB_ output flags. Extract sets the settings under the
 * invariant culture, builds the extractor and runs ExtractCalculation, then resets the settings
 * and restores the culture in finally, so the returned extractor keeps what it read while the
 * shared settings are back to defaults.
 */
using System.Globalization;
using System.Threading;
using F4_PRO.Properties;
using Xunit;

namespace F4_PRO.Tests
{
    [Collection("Settings")]
    public class SettingsExtractorTests
    {
        static SettingsExtractor Extract(string period, string cycle, string cmd)
        {
            var old = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;   // the defaults ("1.5") are written invariantly
                Settings.Default.Reset();
                // The theory passes resource names, so the stored period is that resource's text,
                // as the ribbon writes it.
                if (period != null) Settings.Default.CB_Period = Resources.ResourceManager.GetString(period);
                if (cycle != null) Settings.Default.CBTimeCycle = cycle;
                if (cmd != null)
                {
                    Settings.Default.CmdBForc = Resources.ResourceManager.GetString(cmd);   // the ribbon writes its item text (GranicaNiz for the lower border)
                    // All five output flags are set first, so each theory row shows that
                    // ExtractCalculation turns off the four that were not chosen.
                    Settings.Default.OB_Forecast = Settings.Default.OB_ses = Settings.Default.OB_forTop = Settings.Default.OB_forBot = Settings.Default.OB_Trend = true;
                }
                var se = new SettingsExtractor();
                se.ExtractCalculation();
                return se;
            }
            finally
            {
                Settings.Default.Reset();
                Thread.CurrentThread.CurrentCulture = old;
            }
        }

        [Theory]
        [InlineData("CiklDay", 7)]
        [InlineData("CiklMonth", 12)]
        [InlineData("CiklQater", 4)]
        [InlineData("CiklAuto", 0)]
        [InlineData("CiklSvoi", 5)]
        public void PeriodSettingGivesSeasonLength(string period, int inXP)
        {
            // CiklAuto gives 0, and CiklSvoi takes its length from the cycle setting, here "5".
            Assert.Equal(inXP, Extract(period, "5", null).InXP);
        }

        [Theory]
        [InlineData("StForSes", true, false, false, false, false)]
        [InlineData("StSes", false, true, false, false, false)]
        [InlineData("GranicaVerh", false, false, true, false, false)]
        [InlineData("GranicaNiz", false, false, false, true, false)]
        [InlineData("TR", false, false, false, false, true)]
        public void WhatToComputePicksOneOutput(string cmd, bool forecast, bool ses, bool top, bool bot, bool trend)
        {
            var se = Extract(null, null, cmd);
            Assert.Equal(new[] { forecast, ses, top, bot, trend }, new[] { se.OB_Forecast, se.OB_ses, se.OB_forTop, se.OB_forBot, se.OB_Trend });
        }
    }
}
