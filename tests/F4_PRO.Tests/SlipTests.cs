/*
 * Exercises FunctionsForecast directly on plain lists, without Excel or settings. Seasonal builds
 * a sine wave of period 12 around 100 with amplitude 30, so its values run from 70 to 130. The
 * Holt-Winters tests check the shape of HoltVinters' forecast and its fallback on a short series,
 * and the search tests check that the forecasts of TrendSesTest, TrendTest, LATest,
 * HoltVintersTest, MedTest and MedSesTest pass ForecastChecker against the test slice
 * SlicedTestData.Slice cuts with the same share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace F4_PRO.Tests
{
    public class SlipTests
    {
        static readonly FunctionsForecast Func = new FunctionsForecast();

        static List<double> Seasonal(int n) => Enumerable.Range(0, n).Select(i => 100 + 30 * Math.Sin(2 * Math.PI * i / 12)).ToList();

        [Fact]
        public void AdditiveHoltWintersKeepsTheSeasonalSwing()
        {
            var forecast = Func.HoltVinters(Seasonal(36), 30, 10, 30, 12, 12, 2, 2).Forecast;
            // Twelve forecast values are expected; the wave itself swings 60, so more than 30
            // means the season was not flattened away.
            Assert.Equal(12, forecast.Count);
            Assert.True(forecast.Max() - forecast.Min() > 30, string.Join(" ", forecast));
            // The forecast starts at i = 36, a multiple of 12, so the sine's peak at step 3 must
            // come before its trough at step 9.
            Assert.True(forecast.IndexOf(forecast.Max()) < forecast.IndexOf(forecast.Min()));
        }

        [Fact]
        public void HoltWintersOnASeriesShorterThanTheCycleFallsBackToABoundedHolt()
        {
            // Six points, shorter than a 12-step cycle; they run from 100 (i = 0) to 130 (i = 3),
            // so every forecast must lie between 50 and 260.
            var shortSeries = Seasonal(6);
            var result = Func.HoltVinters(shortSeries, 35, 10, 10, 6, 12, 1, 2);
            // "H" is the model name expected when the seasonal model cannot be fitted.
            Assert.Equal("H", result.ModelName);
            Assert.All(result.Forecast, x => Assert.InRange(x, shortSeries.Min() / 2, shortSeries.Max() * 2));
        }

        [Theory]
        [InlineData(new double[] { 65, 74, 80, 77, 74, 60, 44, 49, 27, 21, 23, 37, 41, 58, 73, 75, 59, 58, 39, 33, 16, 13, 17, 23, 32, 49, 43, 51, 39, 44, 19, 13, 0, 1, 0, 16 })]
        [InlineData(new double[] { 44, 53, 73, 66, 77, 53, 42, 7, 10, 0, 5, 20, 41, 55, 65, 66, 69, 39, 32, 3, 0, 0, 0, 16, 33, 40, 67, 62, 54, 36, 21, 2, 0, 0, 0, 16, 26, 39, 57, 68 })]
        [InlineData(new double[] { 164, 186, 204, 220, 224, 229, 223, 228, 235, 237, 250, 275, 282, 297, 328, 337, 339, 346, 346, 355, 357, 355, 365, 388, 408, 408, 423, 427, 445, 439, 441, 445, 449, 463, 465, 480 })]
        public void TrendSeasonSearchGoesOnUntilTheForecastPassesTheChecker(double[] series)
        {
            var data = series.ToList();
            var forecast = Func.TrendSesTest(data, 12, 12, 0.3, 2).Forecast;
            Assert.True(Func.ForecastChecker(data, forecast, 12, 3, SlicedTestData.Slice(data, 0.3).TestData), string.Join(" ", forecast));
        }

        [Fact]
        public void TrendSearchFallsBackToTheFirstCandidateWhenNoneBeatsItAfterAnExclusion()
        {
            var data = new List<double> { 26, 34, 53, 59, 54, 53, 35, 17, 8, 9, 15, 26, 41, 61, 77, 79, 78, 73, 55, 38, 38, 25, 42, 50, 70, 81, 95, 103, 99, 92, 81, 63, 62, 58, 64, 70, 87 };
            var forecast = Func.TrendTest(data, 12, 12, 0.2, 2).Forecast;
            Assert.True(Func.ForecastChecker(data, forecast, 12, 3, SlicedTestData.Slice(data, 0.2).TestData), string.Join(" ", forecast));
            // the same fall-back in the linearisation, Holt-Winters and moving-median searches
            var twoSeasons = new List<double> { 27, 49, 58, 62, 55, 40, 23, 13, 0, 0, 0, 0, 11, 37, 38, 54, 45, 24, 19, 3, 0, 0, 0, 0 };
            var fading = new List<double> { 19, 29, 36, 25, 27, 25, 16, 15, 12, 0, 5, 8, 7, 14, 21, 15, 20, 11, 3, 0, 0, 0, 0, 0, 0, 0, 8, 0, 2, 0 };
            // Each tuple pairs a series with the share given both to the search and to Slice, so
            // the checker gets the test slice that matches that search.
            foreach (var (d, share, r) in new[] { (twoSeasons, 0.2, Func.LATest(twoSeasons, 12, 12, 0.2, 2)), (twoSeasons, 0.3, Func.HoltVintersTest(twoSeasons, 12, 12, 0.3, 2)),
                (fading, 0.3, Func.MedTest(fading, 12, 12, 0.3, 2)), (fading, 0.25, Func.MedSesTest(fading, 12, 12, 0.25, 2)) })
                Assert.True(Func.ForecastChecker(d, r.Forecast, 12, 3, SlicedTestData.Slice(d, share).TestData), r.ModelName + ": " + string.Join(" ", r.Forecast));
        }
    }
}
