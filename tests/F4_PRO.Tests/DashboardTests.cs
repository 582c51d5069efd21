/*
 * Runs the dashboard jobs 2, 10 and 11 through Forecast4AC in mode 0 on two 36-period series, then
 * checks the dashboard sheets they add. It checks cells that mirror the chosen source row, charts
 * read back as numbers, and values that follow later edits. Data sit in columns 3..38 of rows 2
 * and 3, so the six forecasts land in columns 39..44. Run resets the settings and forces the
 * Holt-Winters fallback before each start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using R = F4_PRO.Properties.Resources;

namespace F4_PRO.Tests
{
    // Jobs 3, 11 and 12 of jobs.md behind the licence gate: the mini-forecast, sales (CJM) and plan dashboards.
    [Collection("Settings")]
    public class DashboardTests
    {
        const int NA = -2146826246;     // #N/A as Excel hands it over

        static readonly double[][] TwoSeries =
        {
            Enumerable.Range(0, 36).Select(i => 100.0 + 5 * i + (i % 3)).ToArray(),
            Enumerable.Range(0, 36).Select(i => Math.Round(300 + 4 * i + 60 * Math.Cos(2 * Math.PI * i / 12))).ToArray(),
        };

        static AddInHost Run(int job, Action prepare = null)
        {
            Properties.Settings.Default.Reset();
            // Every series falls back to Holt-Winters, whose fit runs one period past the data.
            Properties.Settings.Default.cBDefaultModel = true;
            Properties.Settings.Default.MinErrorDefMod = 0;
            prepare?.Invoke();
            var host = new AddInHost(TwoSeries);
            Assert.Equal(new[] { R.Gotovo }, Ui.Closing(() => host.AddIn.Forecast4AC(job, 0)));
            return host;
        }

        static Excel.Worksheet Sheet(AddInHost host, string name) => host.App.ActiveWorkbook.Worksheets[name];

        // A source row's 36 data and the 6 forecasts the job wrote right of them.
        static double[] DataAndForecast(AddInHost host, int row) => Row(host.Sheet, row, 3, 44);

        static double[] Row(Excel.Worksheet sheet, int row, int from, int to) =>
            Enumerable.Range(from, to - from + 1).Select(c => Convert.ToDouble((object)sheet.Cells[row, c].Value)).ToArray();

        /// <summary>
        /// Null chart points read as 0.
        /// </summary>
        static List<double[]> Series(Excel.Worksheet sheet, int chart) =>
            ((IEnumerable)sheet.ChartObjects(chart).Chart.SeriesCollection()).Cast<Excel.Series>()
                .Select(s => ((object[])s.Values).Select(v => v == null ? 0 : Convert.ToDouble(v)).ToArray()).ToList();

        static List<Excel.Series> SeriesOf(Excel.Worksheet sheet, int chart) =>
            ((IEnumerable)sheet.ChartObjects(chart).Chart.SeriesCollection()).Cast<Excel.Series>().ToList();

        static void Same(IEnumerable<double> expected, IEnumerable<double> actual) =>
            Assert.Equal(expected.Select(v => Math.Round(v, 6)), actual.Select(v => Math.Round(v, 6)));

        [Fact]
        public void MiniForecastDashboardShowsTheRowItsScrollBarPicksAndKeepsItOnTheSavedBook()
        {
            // With a quarterly cycle, the dynamics chart shows cycles of four: the first covers
            // periods 16..19 and the last the first four forecasts.
            var host = Run(2, () => Properties.Settings.Default.CB_Period = R.CiklQater);
            var board = Sheet(host, R.ShDashBoard);
            Assert.Equal("S1", (string)Sheet(host, R.ShRaschet).Cells[1, 2].Value);
            Assert.Equal("S1", (string)board.Cells[1, 3].Value);
            // Board columns 5..46 carry row 2's 42 values. The forecast part, columns 41..46, must
            // lie strictly between the borders on rows 5 and 4.
            Same(DataAndForecast(host, 2), Row(board, 2, 5, 46));
            var forecast = Row(board, 2, 41, 46);
            Assert.All(Enumerable.Range(0, 6), i => Assert.InRange(forecast[i], Row(board, 5, 41, 46)[i] + 1e-9, Row(board, 4, 41, 46)[i] - 1e-9));
            var dynamics = Series(board, 2);
            Same(DataAndForecast(host, 2).Skip(16).Take(4), dynamics[0]);
            Same(forecast.Take(4), dynamics.Last());
            Assert.Equal(NA, (int)board.Cells[3, 5].Value);
            Assert.Equal(5, board.ChartObjects().Count);
            Assert.Equal(4, Series(board, 1).Count);
            Same(DataAndForecast(host, 2), Series(board, 1)[0]);
            Assert.Equal(36, Series(board, 4).Single().Length);

            // Setting A1 to 14 switches the board to the second series: the name in C1 and chart 1
            // now follow source row 3.
            board.Cells[1, 1].Value = 14.0;
            Assert.Equal("S2", (string)board.Cells[1, 3].Value);
            Same(DataAndForecast(host, 3), Series(board, 1)[0]);

            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            try
            {
                // After SaveAs and reopening, the board still shows S2 and row 3's values, so the
                // choice is kept in the file; the temporary file is deleted in finally.
                host.App.ActiveWorkbook.SaveAs(path);
                Excel.Worksheet saved = host.App.Workbooks.Open(path).Worksheets[R.ShDashBoard];
                Assert.Equal("S2", (string)saved.Cells[1, 3].Value);
                Same(DataAndForecast(host, 3), Row(saved, 2, 5, 46));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void MiniForecastDashboardsHistogramHasOneSeriesOverItsBoundsAndTheScatterAnOfficeColour()
        {
            var board = Sheet(Run(2), R.ShDashBoard);
            var histogram = Assert.Single(SeriesOf(board, 5));
            // Chart 5's one series takes its heights from row 14 and its bins from row 13, both in
            // columns 5..24.
            Same(Row(board, 14, 5, 24), ((object[])histogram.Values).Select(Convert.ToDouble));
            Same(Row(board, 13, 5, 24), ((object[])histogram.XValues).Select(Convert.ToDouble));
            // The scatter's fill is compared as an OLE colour value, the form that the RGB
            // property holds.
            Assert.Equal(ColorTranslator.ToOle(Color.Black), SeriesOf(board, 4)[0].Format.Fill.ForeColor.RGB);
        }

        [Fact]
        public void SalesDashboardShowsDataForecastAndTheirGrowthOnThePreviousPeriodYearAndYearToDate()
        {
            var host = Run(10);
            var board = Sheet(host, R.ShDashBoardSales);
            Sheet(host, R.ShRaschet);
            // Job 10 puts group G1 in column 2 of rows 1..8 and the seven measure names in column
            // 3 of rows 2..8.
            Assert.All(Enumerable.Range(1, 8), r => Assert.Equal("G1", (string)board.Cells[r, 2].Value));
            Assert.Equal(new[] { R.ModelForecast, R.DataForecast, R.StDiffPrev, R.StDiffPrevYear, R.StDiffSumPrevYear, R.Trend, R.Er },
                Enumerable.Range(2, 7).Select(r => (string)board.Cells[r, 3].Value));
            var x = DataAndForecast(host, 2);
            Assert.Equal("S1", (string)board.Cells[1, 3].Value);
            Same(x, Row(board, 3, 4, 45));
            var growth = Row(board, 4, 4, 45);
            Assert.Equal(NA, growth[0]);
            // Growth on the previous period starts with #N/A, since period 0 has nothing before
            // it, and then follows (x[i] - x[i-1]) / x[i-1].
            Same(Enumerable.Range(1, 41).Select(i => (x[i] - x[i - 1]) / x[i - 1]), growth.Skip(1));
            var yearToDate = Row(board, 6, 4, 45);
            Assert.All(yearToDate.Take(12), v => Assert.Equal(NA, v));
            // Year-to-date growth is #N/A through the first year. For i = 14, start is 12, so the
            // sum of x[12..14] is compared with the sum of x[0..2].
            Same(Enumerable.Range(12, 30).Select(i =>
            {
                int start = i / 12 * 12;
                double now = x.Skip(start).Take(i - start + 1).Sum(), before = x.Skip(start - 12).Take(i - start + 1).Sum();
                return (now - before) / before;
            }), yearToDate.Skip(12));
            var chart = Series(board, 1);
            Assert.Equal(5, chart.Count);
            Same(x, chart[0]);
            Same(growth, chart[1]);
        }

        [Fact]
        public void PlanDashboardChartsDataForecastBordersAndThePlanThatFollowsTheSourceRow()
        {
            var host = Run(11);
            var board = Sheet(host, R.ShDashBoardPlan);
            Sheet(host, R.ShRaschetPlan);
            var x = DataAndForecast(host, 2);
            Assert.Equal("S1", (string)board.Cells[1, 3].Value);
            Same(x, Row(board, 2, 5, 46));
            Same(x, Row(board, 6, 5, 46));
            var chart = Series(board, 1);
            Assert.Equal(5, chart.Count);
            Same(x, chart[0]);
            // Past its first point, the plan series holds no #N/A and matches row 3, columns
            // 5..45, of the plan calculation sheet.
            Assert.DoesNotContain((double)NA, chart[1].Skip(1));
            Same(Row(Sheet(host, R.ShRaschetPlan), 3, 5, 45), chart[1].Skip(1));
            Same(x, chart[4]);

            // Changing the source cell C2 to 500 shows up at board row 6, column 5, so that row
            // follows the source rather than holding a copy taken at run time.
            host.Sheet.Cells[2, 3] = 500.0;
            Assert.Equal(500.0, (double)board.Cells[6, 5].Value);
        }
    }
}
