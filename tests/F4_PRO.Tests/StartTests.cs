/*
 * Checks that the ribbon shows stored settings when the add-in loads and that a forecast writes
 * six periods to the right of the 24 data columns. ThreeSeries, also used by RibbonSettingsTests,
 * gives a trend rising 5 per period plus i % 3 from 100, a rounded sine of period 12 around 200,
 * and values 50 + (7i mod 11) between 50 and 60.
 */
using System;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using Xunit;
using R = F4_PRO.Properties.Resources;

namespace F4_PRO.Tests
{
    [Collection("Settings")]
    public class StartTests
    {
        internal static double[][] ThreeSeries() => new[]
        {
            Enumerable.Range(0, 24).Select(i => 100.0 + 5 * i + (i % 3)).ToArray(),
            Enumerable.Range(0, 24).Select(i => Math.Round(200 + 80 * Math.Sin(2 * Math.PI * i / 12))).ToArray(),
            Enumerable.Range(0, 24).Select(i => 50.0 + (i * 7) % 11).ToArray(),
        };

        [Fact]
        public void TheLoadedRibbonShowsTheSettings()
        {
            Properties.Settings.Default.Reset();
            try
            {
                // Changed before the host is built, so the loaded ribbon must read them.
                Properties.Settings.Default.tbxPeriodF = "9";
                Properties.Settings.Default.Dola = true;
                var host = new AddInHost(ThreeSeries());
                Assert.Equal("9", host.Control<RibbonEditBox>("TBPer").Text);
                Assert.Equal(R.CiklMonth, host.Control<RibbonComboBox>("CB_Period").Text);
                Assert.Equal(R.StForSes, host.Control<RibbonComboBox>("CmdBForc").Text);
                Assert.Equal("50", host.Control<RibbonEditBox>("aEditBox").Text);
                Assert.True(host.Control<RibbonToggleButton>("tbDola").Checked);
                Assert.False(host.Control<RibbonEditBox>("TB_Sigma").Visible);
                Assert.False(host.Control<RibbonEditBox>("CBTimeCycle").Visible);
            }
            finally
            {
                Properties.Settings.Default.Reset();
            }
        }

        [Fact]
        public void FStartWritesTheActiveRowsForecastAndTheFullRunEveryRowsForecast()
        {
            Properties.Settings.Default.Reset();
            // With the active cell at C3, FStart forecasts row 3 only: row 2 stays empty, and row
            // 3 fills columns 27 to 32 but not 33.
            var host = new AddInHost(ThreeSeries(), "C3");
            Assert.Equal(new[] { R.Gotovo }, Ui.Closing(() => host.Control<RibbonButton>("FStart").PerformClick()));
            Assert.Null(host.Value(2, 27));
            Assert.All(Enumerable.Range(27, 6), c => Assert.IsType<double>(host.Value(3, c)));
            Assert.Null(host.Value(3, 33));

            host = new AddInHost(ThreeSeries());
            // Job 1 with 0 forecasts every row.
            Ui.Closing(() => host.AddIn.Forecast4AC(1, 0));
            var trend = Enumerable.Range(27, 6).Select(c => (double)host.Value(2, c)).ToList();
            // The trend row ends at 217 (i = 23: 100 + 115 + 2), and its next step would be 220,
            // so the first forecast must lie within 210 to 230.
            Assert.InRange(trend[0], 210, 230);
            Assert.True(trend.Last() > trend.First());
            // The third row stays between 50 and 60, so its forecasts must stay within 45 to 65.
            Assert.All(Enumerable.Range(27, 6), c => Assert.InRange((double)host.Value(4, c), 45, 65));
        }
    }
}
