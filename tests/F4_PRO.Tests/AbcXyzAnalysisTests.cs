/*
 * Runs the ABC, XYZ and ABC/XYZ jobs through ThisAddIn's non-public MainAbc on a host sheet of ten
 * eight-period series. It checks the classes and shares written right of the data, from column 11
 * on. Other tests call ThisAddIn.Abc directly to check how the bound settings, the AA/D/E toggles
 * and the cBABC choice of statistic set the classes. Each test runs inside WithSettings, which
 * resets the shared settings before and after. The Settings collection keeps xUnit from running
 * these tests in parallel with the other classes that change settings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Office.Tools.Ribbon;
using Xunit;
using R = F4_PRO.Properties.Resources;
using S = F4_PRO.Properties.Settings;

namespace F4_PRO.Tests
{
    // Jobs 13-15: ABC, XYZ and ABC/XYZ analysis, MainAbc(1), (2), (3) (behind the licence gate), and the rules they rest on.
    [Collection("Settings")]
    public class AbcXyzAnalysisTests
    {
        // Ten series of falling size (shares 43%, 22%, 13%, 9%, 4% ...), coefficients of variation from 1% to 70%.
        static readonly double[][] Ten =
        {
            new double[] { 1000, 1010, 990, 1005, 995, 1000, 1002, 998 },
            new double[] { 500, 700, 300, 600, 400, 500, 650, 350 },
            new double[] { 300, 310, 290, 305, 295, 300, 302, 298 },
            new double[] { 200, 20, 380, 100, 300, 10, 390, 200 },
            new double[] { 100, 101, 99, 100, 100, 100, 101, 99 },
            new double[] { 80, 0, 160, 0, 80, 0, 160, 160 },
            new double[] { 60, 62, 58, 60, 61, 59, 60, 60 },
            new double[] { 40, 10, 70, 40, 20, 60, 40, 40 },
            new double[] { 20, 21, 19, 20, 20, 20, 21, 19 },
            new double[] { 10, 0, 0, 30, 0, 0, 40, 0 },
        };
        /// <summary>
        /// The series sum to 8000, 4000, 2400, 1600, 800, 640, 480, 320, 160 and 80, a total of
        /// 18480, so the cumulative shares run .433, .649, .779, .866 and on: A for the first
        /// series, B for the next two, C for the rest.
        /// </summary>
        static readonly string[] AbcOfTen = { "A", "B", "B", "C", "C", "C", "C", "C", "C", "C" };
        static readonly string[] XyzOfTen = { "XX", "X", "XX", "Z", "XX", "Y", "XX", "Y", "XX", "Y" };

        /// <summary>
        /// Calls the non-public instance method by reflection; the list from Ui.Closing holds the
        /// message texts shown while it runs, so an empty list means the job raised no box.
        /// </summary>
        static List<string> MainAbc(AddInHost host, int job) => Ui.Closing(() =>
            typeof(ThisAddIn).GetMethod("MainAbc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(host.AddIn, new object[] { job }));

        /// <summary>
        /// Returns ten values down one column from row first, one per series; this is rows 2..11
        /// when headers sit on row 1.
        /// </summary>
        static object[] Column(AddInHost host, int column, int first = 2) =>
            Enumerable.Range(first, 10).Select(r => host.Value(r, column)).ToArray();

        static void WithSettings(Action action)
        {
            S.Default.Reset();
            try { action(); }
            finally { S.Default.Reset(); }
        }

        [Fact]
        public void AbcWritesEachRowsClassAndShare() => WithSettings(() =>
        {
            S.Default.Dola = true;
            var host = new AddInHost(Ten);
            // Data fill columns 3..10, so the job writes each class in column 11 and, with Dola
            // on, each share in column 12, with headers on row 1; the first share is 8000/18480.
            Assert.Empty(MainAbc(host, 1));
            Assert.Equal(new object[] { R.ABC, R.Dola }, new[] { host.Value(1, 11), host.Value(1, 12) });
            Assert.Equal(AbcOfTen, Column(host, 11));
            var share = Column(host, 12).Cast<double>().ToList();
            Assert.Equal(8000.0 / 18480, share[0], 6);
            Assert.Equal(1, share.Sum(), 6);
        });

        [Fact]
        public void XyzWritesTheVariationAndClassFormulasWithTheRibbonsBounds() => WithSettings(() =>
        {
            var host = new AddInHost(Ten);
            Assert.Empty(MainAbc(host, 2));
            Assert.Equal(new object[] { R.KoefVar, "XYZ" }, new[] { host.Value(1, 11), host.Value(1, 12) });
            Assert.StartsWith("=STDEVPA(", (string)host.Sheet.Cells[2, 11].FormulaR1C1);
            // Row 11 holds the tenth series, 10, 0, 0, 30, 0, 0, 40, 0. Its STDEVPA is 15: mean
            // 10, squared deviations summing to 1800 over 8 values. The expected value divides
            // that 15 by 80/3, the mean of its three nonzero values.
            Assert.Equal(15 / (80 / 3.0), (double)host.Value(11, 11), 6);
            Assert.Equal(XyzOfTen, Column(host, 12));

            host = new AddInHost(Ten);
            // Typing 50 into the Y box puts the sixth and tenth series (the tenth at .5625) in Z,
            // while the eighth stays Y.
            host.Control<RibbonEditBox>("yEditBox").PerformTextChange("50");
            MainAbc(host, 2);
            Assert.Equal(new[] { "XX", "X", "XX", "Z", "XX", "Z", "XX", "Y", "XX", "Z" }, Column(host, 12));

            // A fractional bound under a Russian number format goes into the formula with a point.
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // The culture is restored in finally, so later tests keep the previous one even if
                // an assertion fails.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
                S.Default.Reset();
                S.Default.XXX = 5.5;
                host = new AddInHost(Ten);
                MainAbc(host, 2);
                Assert.Equal(XyzOfTen, Column(host, 12));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        });

        [Fact]
        public void AbcXyzWritesBothClassesTheirPairAndShare() => WithSettings(() =>
        {
            S.Default.Dola = true;
            var host = new AddInHost(Ten);
            Assert.Empty(MainAbc(host, 3));
            Assert.Equal(new object[] { R.KoefVar, "XYZ", R.ABC, R.ABCXYZ, R.Dola }, Enumerable.Range(11, 5).Select(c => host.Value(1, c)));
            Assert.Equal(XyzOfTen, Column(host, 12));
            Assert.Equal(AbcOfTen, Column(host, 13));
            Assert.Equal(AbcOfTen.Zip(XyzOfTen, (a, x) => a + x), Column(host, 14));
            Assert.Equal(8000.0 / 18480, (double)host.Value(2, 15), 6);
        });

        // Data from row 1: no header row (NewDataFromExcelCrosTabel reads no period headers), so no header cells are written.
        [Fact]
        public void ASelectionOnRowOneClassesEveryRowWithoutHeaders() => WithSettings(() =>
        {
            // For jobs 1 and 3, the first series moves onto row 1 in place of the period headers
            // and C1 is made active. Results then start on row 1: the class in column 11 for ABC,
            // the ABC/XYZ pair in column 14.
            foreach (int job in new[] { 1, 3 })
            {
                var host = new AddInHost(Ten.Skip(1).ToArray());
                for (int c = 0; c < 8; c++) host.Sheet.Cells[1, c + 3] = Ten[0][c];
                host.Sheet.Range["C1"].Select();
                Assert.Empty(MainAbc(host, job));
                if (job == 1) Assert.Equal(AbcOfTen, Column(host, 11, 1));
                else Assert.Equal(AbcOfTen.Zip(XyzOfTen, (a, x) => a + x), Column(host, 14, 1));
            }
        });

        /// <summary>
        /// Calls ThisAddIn.Abc directly with one DataNew per series, without going through the
        /// sheet; it returns one class per series, in order.
        /// </summary>
        static EAbcResult[] Classes(AddInHost host, params double[][] series) =>
            host.AddIn.Abc(series.Select(s => new ThisAddIn.DataNew { Data = s.ToList() }).ToList());

        // ReadAbcLetterGroupParameters: settings A..D (percent) and OnAA/OnD/OnE into CAbcAnalyzer's bands.
        [Fact]
        public void TheBoundsAndTogglesSetTheClassBands() => WithSettings(() =>
        {
            // cumulative shares in descending order: 30 .30, 16 .46, 14 .60, 12 .72, 10 .82, 8 .90, 6 .96, 4 1.00
            var v = new[] { 12.0, 4, 30, 8, 16, 6, 10, 14 }.Select(x => new[] { x }).ToArray();
            EAbcResult AA = EAbcResult.AA, A = EAbcResult.A, B = EAbcResult.B, C = EAbcResult.C, D = EAbcResult.D, E = EAbcResult.E;
            S.Default.ABCpo = R.sum;
            S.Default.AA = 20; S.Default.A = 40; S.Default.B = 70; S.Default.C = 92; S.Default.D = 97;
            // The host is made once, but each Abc call below rereads the settings, so toggling
            // OnD, OnE and OnAA between calls changes the bands.
            var host = new AddInHost(Ten);
            // With A at 40 and B at 70, 30 (.30) is A, 16 (.46) and 14 (.60) are B, and 12 (.72)
            // onwards are C. OnD ends C at .92, so 6 and 4 go to D; OnE then moves 4, past .97, to
            // E.
            Assert.Equal(new[] { C, C, A, C, B, C, C, B }, Classes(host, v));
            S.Default.OnD = true;
            Assert.Equal(new[] { C, D, A, C, B, D, C, B }, Classes(host, v));
            S.Default.OnE = true;
            Assert.Equal(new[] { C, E, A, C, B, D, C, B }, Classes(host, v));
            S.Default.OnD = false;
            Assert.Equal(new[] { C, E, A, C, B, E, C, B }, Classes(host, v));
            // AA: shares >= 20% (30) are AA; the rest are classed among themselves: 16 .23, 14 .43, 12 .60, 10 .74 ...
            S.Default.OnE = false; S.Default.OnAA = true;
            Assert.Equal(new[] { B, C, AA, C, A, C, C, B }, Classes(host, v));

            // Bounds refused: the box, and no class from the default bands.
            S.Default.A = 70;
            EAbcResult[] refused = null;
            Assert.Equal(new[] { "B должно быть быть больше A" }, Ui.Closing(() => refused = Classes(host, v)));
            Assert.All(refused, c => Assert.Equal(EAbcResult.Unknown, c));
        });

        // SumParam: the value each series is classed by, as chosen in cBABC: sum, mean, anything else the median.
        [Fact]
        public void EachSeriesIsClassedByItsSumMeanOrMedian() => WithSettings(() =>
        {
            // Sorted by sum (300, 220, 200, 100 over 820), the cumulative shares are .37, .63, .88
            // and 1.0. By mean, r's 100 comes first at .39 and is A. By median, r alone is .53 of
            // 190, already past A, so no series is A.
            double[] p = { 60, 60, 60, 60, 60 }, q = { 200, 10, 10 }, r = { 100 }, s = Enumerable.Repeat(20.0, 10).ToArray();
            EAbcResult A = EAbcResult.A, B = EAbcResult.B, C = EAbcResult.C;
            var host = new AddInHost(Ten);
            var box = host.Control<RibbonComboBox>("cBABC");
            box.PerformTextChange(R.sum);   // 300 220 100 200
            Assert.Equal(new[] { A, B, C, C }, Classes(host, p, q, r, s));
            box.PerformTextChange(R.mean);  // 60 73 100 20
            Assert.Equal(new[] { C, B, A, C }, Classes(host, p, q, r, s));
            box.PerformTextChange("Медиана"); // 60 10 100 20
            Assert.Equal(new[] { C, C, B, C }, Classes(host, p, q, r, s));
        });
    }
}
