/*
 * Runs the add-in's outlier jobs on a small sheet of planted series and checks which cells get
 * coloured, replaced or annotated. Run builds an AddInHost from the series, calls Forecast4AC with
 * a job number and a second argument, and requires that Ui.Closing collects only R.Gotovo. Series
 * row r lands on sheet row r + 2 from column C, so the planted outliers sit at the Outliers
 * coordinates and OthersUntouched can compare every other cell with its source value. Tests that
 * change Properties.Settings.Default reset it before and after, and the Settings collection keeps
 * them from running alongside the other classes that share it.
 */
using System.Linq;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using R = F4_PRO.Properties.Resources;

namespace F4_PRO.Tests
{
    // Jobs 8 (boxplot), 9 (outliers marked) and 10 (data preparation: outliers replaced) of jobs.md.
    [Collection("Settings")]
    public class OutlierTests
    {
        static Properties.Settings Settings => Properties.Settings.Default;

        // Row 2: a high outlier (400, column K) and a low one (5, column R); row 3: a run of zeros (G:I); row 4: ordinary.
        static readonly double[][] Planted =
        {
            new double[] { 100, 104, 98, 102, 97, 103, 101, 99, 400, 100, 96, 105, 102, 98, 101, 5, 103, 99, 100, 97, 104, 102, 98, 101 },
            new double[] { 50, 52, 48, 51, 0, 0, 0, 49, 53, 50, 47, 52, 51, 49, 50, 48, 52, 50, 51, 49, 53, 48, 50, 51 },
            new double[] { 20, 22, 19, 21, 20, 23, 18, 21, 22, 20, 19, 21, 20, 22, 21, 19, 20, 23, 21, 20, 22, 19, 21, 20 },
        };
        /// <summary>
        /// Planted[0][8] = 400 maps to (2, 11) and Planted[0][15] = 5 maps to (2, 18); the zeros at
        /// Planted[1][4..6] map to (3, 7), (3, 8) and (3, 9).
        /// </summary>
        static readonly (int row, int col)[] Outliers = { (2, 11), (2, 18), (3, 7), (3, 8), (3, 9) };

        /// <summary>
        /// Null when the cell has no theme fill, which OthersUntouched relies on for every unmarked
        /// cell.
        /// </summary>
        static object Colour(AddInHost host, int r, int c) => host.Sheet.Cells[r, c].Interior.ThemeColor;
        static Excel.Comment Note(AddInHost host, int r, int c) => host.Sheet.Cells[r, c].Comment;

        /// <summary>
        /// A null series means the Planted rows; rows goes through as Forecast4AC's second
        /// argument, 1 in the boxplot and cleaning tests and 0 elsewhere.
        /// </summary>
        static AddInHost Run(int job, int rows, double[][] series = null)
        {
            var host = new AddInHost(series ?? Planted);
            Assert.Equal(new[] { R.Gotovo }, Ui.Closing(() => host.AddIn.Forecast4AC(job, rows)));
            return host;
        }

        // Every data cell but the given ones keeps its value, fill and (no) comment.
        static void OthersUntouched(AddInHost host, double[][] series, params (int row, int col)[] marked)
        {
            for (int r = 0; r < series.Length; r++)
                for (int c = 0; c < series[r].Length; c++)
                {
                    // Converts the array index back to sheet coordinates (row + 2, column + 3)
                    // before matching it against the marked cells.
                    if (marked.Contains((r + 2, c + 3))) continue;
                    Assert.Equal(series[r][c], host.Value(r + 2, c + 3));
                    Assert.Null(Colour(host, r + 2, c + 3));
                    Assert.Null(Note(host, r + 2, c + 3));
                }
        }

        [Fact]
        public void BoxplotColoursTheActiveRowsOutliersAndDrawsThem()
        {
            Settings.Reset();
            // Only row 2's two outliers are coloured here; row 3's zeros and all of row 4 must
            // stay untouched.
            var host = Run(7, 1);
            Assert.Equal(Excel.XlThemeColor.xlThemeColorAccent6, Colour(host, 2, 11));
            Assert.Equal(Excel.XlThemeColor.xlThemeColorAccent6, Colour(host, 2, 18));
            OthersUntouched(host, Planted, (2, 11), (2, 18));
            var chart = ((Excel.ChartObjects)host.Sheet.ChartObjects()).Cast<Excel.ChartObject>().Single().Chart;
            var series = ((Excel.SeriesCollection)chart.SeriesCollection()).Cast<Excel.Series>().Select(s => ((object[])s.Values).Cast<double>().ToArray()).ToList();
            // The first chart series holds box statistics of row 2: 100.5 is the median of its 24
            // values (the 12th and 13th sorted are 100 and 101), 98 and 102.5 fit its quartiles,
            // and 96 and 105 are the smallest and largest values that are not outliers.
            Assert.Equal(new double[] { 100.5, 98, 98, 96, 98, 98, 102.5, 102.5, 105, 102.5, 102.5, 100.5, 100.5 }, series[0]);
            // The outliers are drawn as their own series, the high 400 before the low 5.
            Assert.Equal(new[] { 400.0 }, series[1]);
            Assert.Equal(new[] { 5.0 }, series[2]);
        }

        [Fact]
        public void OutlierPassColoursOnlyThePlantedOutliers()
        {
            Settings.Reset();
            var host = Run(8, 0);
            Assert.All(Outliers, o => Assert.Equal(Excel.XlThemeColor.xlThemeColorAccent6, Colour(host, o.row, o.col)));
            OthersUntouched(host, Planted, Outliers);
            // With default settings column 27, just right of the 24 data columns, stays empty; the
            // variation test shows what cBVar puts there.
            Assert.Null(host.Value(2, 27));
        }

        [Fact]
        public void DataPreparationReplacesOnlyThePlantedOutliersAndKeepsTheOldValueInAComment()
        {
            Settings.Reset();
            var host = Run(9, 0);
            Assert.All(Outliers, o => Assert.Equal(Excel.XlThemeColor.xlThemeColorAccent6, Colour(host, o.row, o.col)));
            // A replacement must fall within the row's ordinary values: 96 to 105 for row 2 and 47
            // to 53 for row 3.
            Assert.InRange((double)host.Value(2, 11), 96, 105);
            Assert.InRange((double)host.Value(2, 18), 96, 105);
            Assert.All(new[] { 7, 8, 9 }, c => Assert.InRange((double)host.Value(3, c), 47, 53));
            // Each note holds the replaced value as text, in the order of Outliers.
            Assert.Equal(new[] { "400", "5", "0", "0", "0" }, Outliers.Select(o => Note(host, o.row, o.col).Text()));
            OthersUntouched(host, Planted, Outliers);
        }

        [Fact]
        public void ZeroSmoothingMarksZerosLightlyAndVariationAddsACvColumn()
        {
            Settings.Reset();
            try
            {
                // NolSglag gives the zero run the lighter Accent5 fill while the real outlier in
                // K2 keeps Accent6.
                Settings.NolSglag = true;
                Settings.cBVar = true;
                var host = Run(8, 0);
                Assert.All(new[] { 7, 8, 9 }, c => Assert.Equal(Excel.XlThemeColor.xlThemeColorAccent5, Colour(host, 3, c)));
                Assert.Equal(Excel.XlThemeColor.xlThemeColorAccent6, Colour(host, 2, 11));
                // Column 27 gets the population standard deviation of the last four data columns
                // (W:Z) divided by their mean over positive cells only; for row 4 those cells are
                // 22, 19, 21 and 20, with mean 20.5.
                Assert.All(new[] { 2, 3, 4 }, r => Assert.Equal("=STDEVPA(RC[-4]:RC[-1])/(SUM(RC[-4]:RC[-1])/COUNTIF(RC[-4]:RC[-1],\">0\"))", host.Sheet.Cells[r, 27].FormulaR1C1));
                // Only the first row's variation cell carries the KoefVar note.
                Assert.Equal(R.KoefVar, Note(host, 2, 27).Text());
                Assert.Null(Note(host, 3, 27));
            }
            finally
            {
                Settings.Reset();
            }
        }

        [Fact]
        public void WhatDataPreparationReplaces_FactorsCyclesOldComments()
        {
            Settings.Reset();
            try
            {
                // 400 recurs twelve periods later: a seasonal peak, commented and kept; the wider upper factor spares nothing else.
                var cyclic = new[] { Planted[0].Select((v, i) => i == 20 ? 400 : v).ToArray() };
                var host = Run(9, 0, cyclic);
                Assert.Equal(new object[] { 400.0, 400.0 }, new[] { host.Value(2, 11), host.Value(2, 23) });
                Assert.Equal(R.CicklVibros, Note(host, 2, 11).Text());

                // Raising tbKvartVerh to 100 keeps the 400 unreplaced and unnoted while the low 5
                // is still replaced; the value stays in force for the next host until finally
                // resets it.
                Settings.tbKvartVerh = "100";
                host = new AddInHost(Planted);
                // A note already on R2 is kept: the old value 5 is written above it, separated by
                // a line break.
                host.Sheet.Cells[2, 18].AddComment("note");
                // The collected messages are not checked in this second run.
                Ui.Closing(() => host.AddIn.Forecast4AC(9, 0));
                Assert.Equal(400.0, host.Value(2, 11));
                Assert.Null(Note(host, 2, 11));
                Assert.Equal("5\nnote", Note(host, 2, 18).Text());
                Assert.NotEqual(5.0, host.Value(2, 18));
            }
            finally
            {
                Settings.Reset();
            }
        }

        [Fact]
        public void AnAutomaticSeasonIsFoundForEachRow()
        {
            Settings.Reset();
            try
            {
                // the trend row's season is not the cyclic row's: its 400s, twelve periods apart, are still a seasonal peak
                Settings.CB_Period = R.CiklAuto;
                // (i * 7) % 5 adds 0 to 4 on a rise of 5 per period, e.g. i = 1 gives 100 + 5 + 2
                // = 107.
                var trend = Enumerable.Range(0, 24).Select(i => 100.0 + 5 * i + (i * 7) % 5).ToArray();
                var cyclic = Planted[0].Select((v, i) => i == 20 ? 400 : v).ToArray();
                var host = Run(9, 0, new[] { trend, cyclic });
                Assert.Equal(new object[] { 400.0, 400.0 }, new[] { host.Value(3, 11), host.Value(3, 23) });
                Assert.Equal(R.CicklVibros, Note(host, 3, 11).Text());
            }
            finally
            {
                Settings.Reset();
            }
        }

        [Fact]
        public void CleaningBeforeAForecastReplacesTheOutliersInTheirPlaces()
        {
            Settings.Reset();
            try
            {
                // With CB_Def set, job 1 replaces row 2's outliers in place before it forecasts.
                Settings.CB_Def = true;
                var host = Run(1, 1);
                Assert.InRange((double)host.Value(2, 11), 96, 105);
                Assert.InRange((double)host.Value(2, 18), 96, 105);
                // The first and last data cells, 100 in C2 and 101 in Z2, are not outliers and
                // must keep their values.
                Assert.Equal(new object[] { 100.0, 101.0 }, new[] { host.Value(2, 3), host.Value(2, 26) });
                // Six forecast periods land in columns 27 to 32 and must stay near the row's level
                // of about 100.
                Assert.All(Enumerable.Range(27, 6), c => Assert.InRange((double)host.Value(2, c), 90, 110));
            }
            finally
            {
                Settings.Reset();
            }
        }
    }
}
