/*
 * Runs the four chart jobs through Forecast4AC in mode 1 on a host with a 30-period trend on row 2
 * and a sine season with a 12-period cycle on row 3. It then reads the sheet's single chart and
 * the forecast cells written from column 33, just right of the data in columns 3..32. Run resets
 * the settings around each start and forces the default-model fallback before the host is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using R = F4_PRO.Properties.Resources;
using S = F4_PRO.Properties.Settings;

namespace F4_PRO.Tests
{
    // The chart jobs on the active row of 30 periods: chart by points (3), seasonality (4), limited forecast chart (5), dynamics (6).
    [Collection("Settings")]
    public class ChartTests
    {
        static readonly double[] Trend = Enumerable.Range(0, 30).Select(i => 100.0 + 5 * i + (i % 3)).ToArray();
        /// <summary>
        /// The season peaks at index 3, a quarter turn of the sine, and bottoms at index 9, which
        /// the seasonality test checks in the chart.
        /// </summary>
        static readonly double[] Season = Enumerable.Range(0, 30).Select(i => Math.Round(200 + 80 * Math.Sin(2 * Math.PI * i / 12))).ToArray();

        // Runs Forecast4AC(job, 1) on row 2 (trend) or 3 (season) with the settings set by prepare, and returns the host.
        static AddInHost Run(int job, string cell = "C2", Action prepare = null)
        {
            S.Default.Reset();
            try
            {
                S.Default.cBDefaultModel = true;
                S.Default.MinErrorDefMod = 0;   // every series falls back to Holt-Winters, whose fit runs one period past the data
                prepare?.Invoke();
                var host = new AddInHost(new[] { Trend, Season }, cell);
                // A single R.Gotovo message means the job ran to its end without showing any other
                // box.
                Assert.Equal(new[] { R.Gotovo }, Ui.Closing(() => host.AddIn.Forecast4AC(job, 1)));
                return host;
            }
            finally
            {
                S.Default.Reset();
            }
        }

        // The sheet's one chart: each series' name and values.
        static List<(string Name, double[] Values)> Chart(AddInHost host)
        {
            var chart = Assert.Single(((Excel.ChartObjects)host.Sheet.ChartObjects()).Cast<Excel.ChartObject>()).Chart;
            return ((Excel.SeriesCollection)chart.SeriesCollection()).Cast<Excel.Series>()
                .Select(s => (s.Name, ((object[])s.Values).Select(Convert.ToDouble).ToArray())).ToList();
        }

        /// <summary>
        /// Reads count values from column 33 onward, where the forecast of a 30-period row begins.
        /// </summary>
        static double[] Cells(AddInHost host, int row, int count) => Enumerable.Range(33, count).Select(c => (double)host.Value(row, c)).ToArray();

        [Fact]
        public void ChartByPointsDrawsTrendBordersAndTheDataWithTheForecastWrittenOnTheSheet()
        {
            var host = Run(3);
            var series = Chart(host);
            Assert.Equal(new[] { R.Trend, R.StTop, R.StBot, R.DataForecast }, series.Select(s => s.Name));
            // Each series spans 36 points: 30 data periods plus 6 forecasts.
            Assert.All(series, s => Assert.Equal(36, s.Values.Length));
            var forecast = Cells(host, 2, 6);
            Assert.Equal(Trend.Concat(forecast), series[3].Values);
            // The trend carried on to period 30 gives 100 + 150 + 0 = 250, so the first forecast
            // must lie near it.
            Assert.InRange(forecast[0], 245, 260);
            Assert.All(Enumerable.Range(1, 6), i => Assert.True(series[1].Values[series[1].Values.Length - i] > series[2].Values[series[2].Values.Length - i]));
        }

        [Fact]
        public void SeasonalityChartsOneCycleOfIndicesAndWritesTheNextPeriodsIndices()
        {
            var host = Run(4, "C3");
            var ses = Assert.Single(Chart(host));
            Assert.Equal(R.StSes, ses.Name);
            Assert.Equal(12, ses.Values.Length);
            Assert.Equal(3, Array.IndexOf(ses.Values, ses.Values.Max()));
            Assert.Equal(9, Array.IndexOf(ses.Values, ses.Values.Min()));
            // The data end at period 29, so the next periods start at cycle position 6 (30 mod
            // 12); the indices written on row 3 are the charted cycle rotated by six.
            Assert.Equal(ses.Values.Skip(6).Concat(ses.Values.Take(6)).Select(v => Math.Round(v, 6)), Cells(host, 3, 12).Select(v => Math.Round(v, 6)));
            // Only the active row 3 gets cells; row 2 stays empty right of its data.
            Assert.Null(host.Value(2, 33));
        }

        [Fact]
        public void LimitedForecastChartDrawsTrendDataAndTheModelRunningIntoTheForecast()
        {
            var host = Run(5);
            var series = Chart(host);
            Assert.Equal(new[] { R.Trend, R.Data, R.ModelForecast }, series.Select(s => s.Name));
            Assert.Equal(Trend, series[1].Values);
            Assert.Equal(new[] { 36, 30, 36 }, series.Select(s => s.Values.Length));
            Assert.Equal(Cells(host, 2, 6), series[2].Values.Skip(30));
        }

        [Fact]
        public void DynamicsOverlaysTheLastCyclesAndEndsWithTheDataRunningIntoTheForecast()
        {
            // With the default 12-period cycle, 30 data plus 6 forecasts make three cycles:
            // periods 0-11, 12-23, then 24-29 running into the forecast.
            var host = Run(6);
            var series = Chart(host);
            Assert.Equal(3, series.Count);
            Assert.Equal(Trend.Take(12), series[0].Values);
            Assert.Equal(Trend.Skip(12).Take(12), series[1].Values);
            Assert.Equal(Trend.Skip(24).Concat(Cells(host, 2, 6)), series[2].Values);

            // A quarterly cycle of 4 splits the same 36 points into nine cycles. The chart shows
            // the last seven, from period 8; the last two cycles hold periods 28-29 and the six
            // forecasts.
            host = Run(6, "C2", () => S.Default.CB_Period = R.CiklQater);
            series = Chart(host);
            Assert.Equal(7, series.Count);
            Assert.Equal(Trend.Skip(8).Take(4), series[0].Values);
            Assert.Equal(Trend.Skip(28).Concat(Cells(host, 2, 6)), series.Skip(5).SelectMany(s => s.Values));
        }

        [Fact]
        public void WithChartOnlyEachChartJobLeavesTheCellsRightOfTheDataEmpty()
        {
            foreach (int job in new[] { 3, 4, 5, 6 })
            {
                // With CB_ForGraf on, the chart is still drawn, but nothing is written at column
                // 33.
                var host = Run(job, "C2", () => S.Default.CB_ForGraf = true);
                Assert.NotEmpty(Chart(host));
                Assert.Null(host.Value(2, 33));
            }
        }
    }
}
