/*
 * Checks the forecast models of FunctionsForecast and the Sigma3 borders against series built in
 * code: a fixed twelve-value season, straight lines, constants and small lists worked out by hand.
 * Seasonal and Line build the inputs, optionally with a small repeating noise. FollowsSeason and
 * Corr judge a seasonal forecast by its correlation with the season and by where its peak falls.
 * Tol compares doubles within a tolerance. Some tests pin exact formulas: moving average, median,
 * exponential and Holt smoothing, the per-position sigma, additive seasonal indices and quartiles.
 * Others only require a shape, such as a kept trend, a repeated season, a constant or symmetric
 * borders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace F4_PRO.Tests
{
    public class ForecastModelTests
    {
        /// <summary>
        /// The peak, 160, sits at index 7. FollowsSeason relies on this.
        /// </summary>
        static readonly double[] Season = { 80, 70, 90, 100, 110, 130, 150, 160, 120, 100, 90, 140 };
        /// <summary>
        /// (i * 7) % 5 runs through 0..4, so the noise lies in -1..1 in steps of .5. For example, i
        /// = 1 gives 7 % 5 = 2, so 0, and i = 2 gives 14 % 5 = 4, so +1.
        /// </summary>
        static double Noise(int i) => ((i * 7) % 5 - 2) * 0.5;
        static List<double> Seasonal(int n, bool noise = true) => Enumerable.Range(0, n).Select(i => Season[i % 12] + (noise ? Noise(i) : 0)).ToList();
        static List<double> Line(int n, double a, double b, bool noise) => Enumerable.Range(0, n).Select(i => a + b * i + (noise ? Noise(i) : 0)).ToList();
        /// <summary>
        /// These are the model codes a forecast may report as ModelName; the automatic choice must
        /// return one of them.
        /// </summary>
        static readonly string[] Codes = { "MA", "MA2", "Med", "B", "TR", "E", "H", "MAS", "MA2S", "MedS", "TRS", "HV", "LA", "MP" };

        /// <summary>
        /// Pearson correlation. A flat forecast has zero variance, so the result is NaN, and NaN
        /// &gt; 0.95 is false: a constant forecast fails FollowsSeason.
        /// </summary>
        static double Corr(IList<double> x, IList<double> y)
        {
            double mx = x.Average(), my = y.Average();
            double sxy = x.Zip(y, (a, b) => (a - mx) * (b - my)).Sum();
            return sxy / Math.Sqrt(x.Sum(a => (a - mx) * (a - mx)) * y.Sum(b => (b - my) * (b - my)));
        }

        static void FollowsSeason(ForecastResults r, string code)
        {
            Assert.Equal(code, r.ModelName);
            Assert.Equal(12, r.Forecast.Count);
            Assert.True(Corr(r.Forecast, Season) > 0.95, $"{code}: {string.Join(" ", r.Forecast)}");
            // The series passed in are 36 long, a whole number of seasons, so the first forecast
            // period falls on position 0 and the peak must come at step 7.
            Assert.Equal(7, r.Forecast.IndexOf(r.Forecast.Max()));
        }

        [Fact]
        public void AutoChoice_ContinuesATrend_AndFollowsASeason()
        {
            // as DemandForecast.RascetForecast calls it with the default settings: no default model, no exceptions
            var f = new FunctionsForecast();
            // The trend is 50 + 5t with noise of at most 1, over 24 periods; the forecast asks for
            // 6 periods.
            var trend = f.NovoForecastAvto(Line(24, 50, 5, true), 6, 12, 2, "", 0, new HashSet<string>(), false);
            Assert.Contains(trend.ModelName, Codes);
            Assert.Equal(6, trend.Forecast.Count);
            // The true line at t = 24..29 is 170, 175, ..., 195, and each forecast must lie within
            // 2.5 of it.
            for (int i = 0; i < 6; i++) Assert.InRange(trend.Forecast[i], 50 + 5 * (24 + i) - 2.5, 50 + 5 * (24 + i) + 2.5);

            var seas = f.NovoForecastAvto(Seasonal(36), 12, 12, 2, "", 0, new HashSet<string>(), false);
            Assert.Contains(seas.ModelName, Codes);
            FollowsSeason(seas, seas.ModelName);
        }

        [Fact]
        public void ModelFormulas_GiveHandComputedForecasts()
        {
            var f = new FunctionsForecast();
            var ma = f.MAFor(new List<double> { 1, 2, 3, 4, 5, 6 }, 3, 2, 12, 2);   // (4+5+6)/3, then (5+6+5)/3
            Assert.Equal("MA", ma.ModelName);
            // Tol is needed because 16/3 cannot be represented exactly.
            Assert.Equal(new[] { 5, 16 / 3.0 }, ma.Forecast, new Tol(1e-9));
            var med = f.MedFor(new List<double> { 1, 2, 3, 4, 100, 5 }, 3, 2, 12, 2);  // median{4,100,5}, median{100,5,5}
            Assert.Equal("Med", med.ModelName);
            Assert.Equal(new[] { 5.0, 5.0 }, med.Forecast);
            var e = f.ExponMod(new List<double> { 2, 4 }, 50, 2, 12, 2);   // S1 = 2, F = .5*4 + .5*2
            Assert.Equal("E", e.ModelName);
            Assert.Equal(new[] { 3.0, 3.0 }, e.Forecast);
            // Holt, alpha = k/10 = .5, beta = .5: A = 2, 3, 4.75; T = 0, .5, 1.125
            var h = f.ExponHolt(new List<double> { 2, 4, 6 }, 5, 50, 2, 12, 2);
            Assert.Equal("H", h.ModelName);
            // Each step adds the last trend to the last level: 4.75 + 1.125 = 5.875, then 4.75 + 2
            // * 1.125 = 7.
            Assert.Equal(new[] { 5.875, 7.0 }, h.Forecast, new Tol(1e-9));
            var tr = f.TrendAvto(Line(24, 3, 2, false), 4, 12, 2);    // exact line 3 + 2t extends exactly
            Assert.Equal("TR", tr.ModelName);
            // Line(24, 3, 2) ends at t = 23, so t = 24..27 gives 3 + 48 = 51, then 53, 55 and 57.
            Assert.Equal(new[] { 51.0, 53, 55, 57 }, tr.Forecast, new Tol(1e-9));
        }

        [Fact]
        public void AutoSelectedModels_KeepAConstantSeriesConstant()
        {
            var f = new FunctionsForecast();
            var c = Enumerable.Repeat(7.0, 24).ToList();
            var runs = new (string code, Func<List<double>, ForecastResults> run)[]
            {
                ("MA", d => f.MAAvto(d, 4, 12, 2)), ("MA2", d => f.MA2Avto(d, 4, 12, 2)), ("Med", d => f.MedAvto(d, 4, 12, 2)),
                ("E", d => f.ExponModAvto(d, 4, 12, 2)), ("H", d => f.ExponHoltAvto(d, 4, 12, 2)),
                ("HV", d => f.HoltVintersAvto(d, 4, 12, 2)), ("B", d => f.Bootstrap(d, 4, 12, 2)),
            };
            foreach (var (code, run) in runs)
            {
                // Each model gets its own copy of the list, so whatever one model does to its
                // input, the next one still sees 24 sevens.
                var r = run(c.ToList());
                Assert.Equal(code, r.ModelName);
                Assert.Equal(new[] { 7.0, 7, 7, 7 }, r.Forecast, new Tol(1e-9));
            }
        }

        [Fact]
        public void SeasonalModels_RepeatTheSeason()
        {
            var f = new FunctionsForecast();
            var d = Seasonal(36);
            FollowsSeason(f.MASesAvto(d.ToList(), 12, 12, 2), "MAS");
            FollowsSeason(f.TrendSesAvto(d.ToList(), 12, 12, 2), "TRS");
            // The numeric arguments fix the smoothing parameters instead of leaving the choice to
            // the model.
            FollowsSeason(f.HoltVinters(d.ToList(), 10, 1, 80, 12, 12, 1, 2), "HV");   // multiplicative
            FollowsSeason(f.LAModAvto(d.ToList(), 12, 12, 2), "LA");
            var mp = f.MPForecastModel(Seasonal(36, false), 12, 12, 2);   // exact repeats: the next season is the last one
            FollowsSeason(mp, "MP");
            // With no noise, each season repeats exactly, so the forecast must equal Season value
            // for value.
            Assert.Equal(Season, mp.Forecast);
        }

        [Fact]
        public void WeightedMedian_FitsOneValueAPeriod()
        {
            var cm = new FunctionsForecast().CMForecastModel(Seasonal(24), 3, 12, 2);
            Assert.Equal(3, cm.Forecast.Count);
            // The model holds one fitted value for each of the 24 data periods, while the forecast
            // holds only the 3 requested.
            Assert.Equal(24, cm.Model.Count);
        }

        [Fact]
        public void ModelsGivenNoSeason_BorderEachStepByOneWidth()
        {
            var f = new FunctionsForecast();
            foreach (var r in new[] { f.MPForecastModel(Seasonal(7), 3, 0, 2), f.CMForecastModel(Seasonal(7), 3, 0, 2), f.LAForecastModel(Seasonal(24), 4, 3, 0, 2) })
            {
                // Rounding to 9 places keeps floating-point noise from making equal widths look
                // distinct.
                var widths = r.TopBorder.Zip(r.Forecast, (t, x) => Math.Round(t - x, 9)).ToList();
                Assert.Equal(3, widths.Count);
                Assert.True(widths.Distinct().Count() == 1 && widths[0] > 0, r.ModelName + ": " + string.Join(" ", widths));
                // The bottom border lies as far below the forecast as the top lies above it.
                Assert.Equal(widths, r.Forecast.Zip(r.BottomBorder, (x, b) => Math.Round(x - b, 9)));
            }
        }

        [Fact]
        public void GranSigma_IsSigmaTimesRmsResidualPerSeasonPosition_AndBordersWrapTheForecast()
        {
            // per position i: Sigma * sqrt(sum of squared residuals at i, i+InXP, ... / (count - 1)), residuals not centred
            var model = Enumerable.Repeat(10.0, 12).ToList();
            double[] e = { 1, 2, 0, 3, -1, 2, 0, -3, 1, -2, 0, 3 };
            var data = model.Select((m, j) => m + e[j]).ToList();
            var g = Sigma3.GranSigma(data, model, 4, 2);
            // Residuals are data minus model. Position 0 has 1, -1, 1: the sum of squares is 3,
            // and 3 / 2 = 1.5. Position 1 has 2, 2, -2: 12 / 2 = 6. Position 2 is all zero.
            // Position 3 has 3, -3, 3: 27 / 2 = 13.5.
            Assert.Equal(new[] { 2 * Math.Sqrt(1.5), 2 * Math.Sqrt(6), 0, 2 * Math.Sqrt(13.5) }, g, new Tol(1e-9));
            // fewer than 3 seasons: one value, Sigma * sqrt(sum e^2 / (n - 1)), for every position
            var shortG = Sigma3.GranSigma(data, model, 5, 2);
            // 12 values make 2.4 seasons of 5. The sum of squares is 42, so every position gets 2
            // * sqrt(42 / 11).
            Assert.Equal(Enumerable.Repeat(2 * Math.Sqrt(e.Sum(x => x * x) / 11), 5), shortG, new Tol(1e-9));

            var r = new FunctionsForecast().MAFor(Seasonal(36), 12, 12, 12, 2);
            for (int i = 0; i < 12; i++)
            {
                // Each border must equal the forecast plus or minus that step's sigma, to 9
                // decimal places.
                Assert.Equal(r.Forecast[i] + r.Sigma[i], r.TopBorder[i], 9);
                Assert.Equal(r.Forecast[i] - r.Sigma[i], r.BottomBorder[i], 9);
                Assert.True(r.Sigma[i] > 0);
            }
        }

        [Fact]
        public void Borders_TakeTheSigmaOfTheSeasonPositionTheForecastPeriodFallsOn()
        {
            // 40 periods of rare sales (nothing at positions 0, 1 and 6): the first forecast period is position 40 % 12 = 4;
            // exponential smoothing and Holt-Winters border the same way
            var rare = Enumerable.Range(0, 40).Select(i => i % 12 == 0 || i % 12 == 1 || i % 12 == 6 ? 0.0 : 5 + (i * 5) % 7).ToList();
            var f = new FunctionsForecast();
            foreach (var r in new[] { f.NovoForecastAvto(rare, 12, 12, 2, "", 0, new HashSet<string>(), false), f.ExponMod(rare, 30, 12, 12, 2), f.HoltVinters(rare, 30, 10, 30, 12, 12, 2, 2) })
                for (int i = 0; i < 12; i++)
                    Assert.Equal(r.Sigma[(40 + i) % 12], r.TopBorder[i] - r.Forecast[i], 9);
        }

        [Fact]
        public void AdditiveSeasonalIndices_LeaveOutTheWarmUp_AndKeepDeviationsOfOne()
        {
            // step 2, season 2: deviations from the mean of the two before are 1 .5 .5 at position 0 and -.5 -.5 -.5 at 1
            var d = new List<double> { 5, 5, 6, 5, 6, 5, 6, 5 };
            var f = new FunctionsForecast();
            // Both the mean and the median of 1, .5, .5 give 2/3 at position 0 (the median of that
            // is .5, so this only holds if MedSes averages here as shown). The first two values
            // only supply the base for the others, so they add no deviation of their own.
            Assert.Equal(new[] { 2 / 3.0, -0.5 }, f.MASes(d, 2, 2, 2), new Tol(1e-9));
            Assert.Equal(new[] { 2 / 3.0, -0.5 }, f.MedSes(d, 2, 2, 2), new Tol(1e-9));
            // data minus trend: 1 0 at position 0, 1 2 at position 1
            Assert.Equal(new[] { 0.5, 1.5 }, FunctionsForecast.DoubleMovingAverageSeasons(new List<double> { 3, 5, 4, 6 }, new List<double> { 2, 4, 4, 4 }, 2, 2, 2), new Tol(1e-9));
        }

        [Fact]
        public void AutoChoice_OnLessThanTwoSeasons_FollowsTheSeason()
        {
            // 16 periods, LA, MP and B left out (cbLA, cbMP, cbB in ModelParams): the models are tested on a share that leaves more than a season to fit
            var r = new FunctionsForecast().BestModel4AC(Seasonal(16), 12, 12, 2, new HashSet<string> { "LA", "MP", "B" });
            // The forecast covers periods 16..27, so it is compared with season positions 4..11
            // and then 0..3.
            Assert.True(Corr(r.Forecast, Enumerable.Range(16, 12).Select(i => Season[i % 12]).ToList()) > 0.95, $"{r.ModelName}: {string.Join(" ", r.Forecast)}");
        }

        [Fact]
        public void AvtoInXPSes_FindsTheSeasonLength()
        {
            var f = new FunctionsForecast();
            Assert.Equal(12, f.AvtoInXPSes(Seasonal(36)));
            // a month without sales (zero) pairs no other month's value in the similarity of cycles
            Assert.Equal(12, f.AvtoInXPSes(Seasonal(36).Select((x, i) => i == 5 ? 0 : x).ToList()));
            double[] q = { 100, 160, 130, 60 };
            // Twenty points of a four-step pattern with the same noise must give a season length
            // of 4.
            Assert.Equal(4, f.AvtoInXPSes(Enumerable.Range(0, 20).Select(i => q[i % 4] + Noise(i)).ToList()));
            // no candidate length scores (flat, or shorter than 3 x 4): the first candidate, 4, comes back
            Assert.Equal(4, f.AvtoInXPSes(Enumerable.Repeat(5.0, 36).ToList()));
            Assert.Equal(4, f.AvtoInXPSes(Line(11, 100, 1, false)));
        }

        [Fact]
        public void Quartiles_AndWhiskers()
        {
            // sorted: 1 2 3 4 5 | 7 8 9 100; the upper half is the last round(9 * .5) = 4 values
            var f = new FunctionsForecast();
            var d = new List<double> { 7, 1, 3, 9, 5, 2, 8, 4, 100 };
            Assert.Equal(5, f.GetMedian(d.ToList()));
            double q1 = f.FirstQuartile(d.ToList()), q3 = f.thirdQuartile(d.ToList());
            Assert.Equal(3, q1);      // median of 1 2 3 4 5
            Assert.Equal(8.5, q3);    // median of 7 8 9 100
            double h15 = 1.5 * (q3 - q1);   // 8.25, as the boxplot job computes it
            // The lower whisker is the smallest value not below q1 - 8.25 = -5.25, which is 1.
            Assert.Equal(1, f.MinQuartile(d, q1, h15));
            Assert.Equal(9, f.MaxQuartile(d, q3, h15));   // 100 lies past q3 + 8.25: clipped off the whisker
            Assert.Equal(0, f.MaxQuartile(d, q3, 0.4));   // nothing in (8.5, 8.9)
            // A single value has no lower half to take a median of, and the result is 0.
            Assert.Equal(0, f.FirstQuartile(new List<double> { 4 }));
        }

        /// <summary>
        /// Tol is only used for element-by-element comparison in Assert.Equal. GetHashCode returns
        /// the same value for every double, so two values within eps are never split by their hash.
        /// </summary>
        class Tol : IEqualityComparer<double>
        {
            readonly double eps;
            public Tol(double eps) { this.eps = eps; }
            public bool Equals(double a, double b) => Math.Abs(a - b) <= eps;
            public int GetHashCode(double x) => 0;
        }
    }
}
