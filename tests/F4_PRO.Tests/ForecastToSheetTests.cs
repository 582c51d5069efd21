/*
 * Runs the forecasting add-in end to end on an AddInHost and reads back what it wrote. Each given
 * series fills one row from row 2 down, columns C:Z. Row 1 gets the forecast period numbers, and
 * the output columns start at AG, column 33. Run resets the settings, applies the test's changes,
 * builds the host and runs Forecast4AC once while collecting the message box texts. It resets the
 * settings again in finally, even when the run throws. Row reads a block of cells in one row as
 * doubles, and Sheet finds a sheet of the active workbook by name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Microsoft.Office.Tools.Ribbon;
using Xunit;
using R = F4_PRO.Properties.Resources;
using S = F4_PRO.Properties.Settings;

namespace F4_PRO.Tests
{
    // Jobs 1, 2, 16, 17, 18 (jobs.md): forecasts, borders, trend, seasonality and the output switches written next to the data,
    // the stepwise, model-error and 1C sheets, and the warning on an empty selection. 24 periods in C:Z, the forecast in AA:AF.
    [Collection("Settings")]
    public class ForecastToSheetTests
    {
        /// <summary>
        /// Each series has 24 values, so it fills C:Z and the first forecast period falls on season
        /// position 0.
        /// </summary>
        static double[] Series(Func<int, double> f) => Enumerable.Range(0, 24).Select(f).ToArray();
        /// <summary>
        /// The line is 100 + 5i plus a repeating bump of 0..4.
        /// </summary>
        static readonly double[] Trend = Series(i => 100 + 5 * i + (i * 7) % 5);
        /// <summary>
        /// The sine peaks at i = 3 with 280, that is 200 + 80, and bottoms at i = 9 with 120.
        /// </summary>
        static readonly double[] Seasonal = Series(i => Math.Round(200 + 80 * Math.Sin(2 * Math.PI * i / 12)));
        /// <summary>
        /// The line falls from 260 to 30, and its continuation would be 20, 10, 0, -10 and so on.
        /// </summary>
        static readonly double[] Falling = Series(i => 260 - 10 * i);

        // A fresh add-in on the series, the settings set, then the full run behind the gate; returns the host and the boxes shown.
        static (AddInHost host, List<string> boxes) Run(Action<S> set, params double[][] series)
        {
            S.Default.Reset();
            try
            {
                set(S.Default);
                var host = new AddInHost(series);
                // The settings are reset only after the run has finished, so the cells the host
                // holds still reflect the changed settings.
                return (host, Ui.Closing(() => host.AddIn.Forecast4AC(1, 0)));
            }
            finally
            {
                S.Default.Reset();
            }
        }

        /// <summary>
        /// The cast to double throws on an empty cell, so reading a block also checks that every
        /// cell in it is filled.
        /// </summary>
        static double[] Row(AddInHost host, int row, int from, int count = 6) =>
            Enumerable.Range(from, count).Select(c => (double)host.Value(row, c)).ToArray();

        static dynamic Sheet(AddInHost host, string name) => host.App.ActiveWorkbook.Worksheets[name];

        [Fact]
        public void OneRangeForecastWritesTheActiveRowOnly()
        {
            S.Default.Reset();
            // With C3 active, the one-range button must forecast only row 3, the seasonal series.
            var host = new AddInHost(new[] { Trend, Seasonal }, "C3");
            Assert.Equal(new[] { R.Gotovo }, Ui.Closing(() => host.Control<RibbonButton>("CBOneRangeForecast").PerformClick()));
            Assert.Null(host.Value(2, 27));
            // Forecast periods 25..30 fall on season positions 0..5, so each forecast is compared
            // with Seasonal[0..5].
            Assert.All(Row(host, 3, 27).Zip(Seasonal, (f, d) => f - d), gap => Assert.InRange(gap, -10, 10));
        }

        [Fact]
        public void TheAutomaticChoiceStandsWhereItFitsAndAModelParamsChoiceReplacesIt()
        {
            // The model's kind: its name without the parameters.
            string Model(Action<S> set, double[] series) => ((string)Run(s => { s.CB_BTOpis = true; set(s); }, series).host.Value(2, 33)).Split(',')[0];
            var trend = Model(s => { }, Trend);
            // A seasonal series with a trend must get a different automatic model from the plain
            // trend, and a model named in ModelParams must replace the automatic one.
            Assert.NotEqual(trend, Model(s => { }, Series(i => Math.Round(300 + 4 * i + 60 * Math.Cos(2 * Math.PI * i / 12)))));
            Assert.NotEqual(trend, Model(s => s.CBModelFull = R.ModelMASes, Trend));
        }

        [Fact]
        public void WithTheDefaultModelOffABootstrapChoiceStandsAndDrawsOnEveryPeriod()
        {
            // the bootstrap mean fits the swings poorly; no default model replaces it
            var swings = Run(s => { s.CB_BTOpis = true; s.CBModelFull = R.B; }, Series(i => i % 2 == 0 ? 10 : 200)).host;
            // The description must start with the bootstrap name even though that model fits
            // alternating 10 and 200 poorly.
            Assert.StartsWith(R.B, (string)swings.Value(2, 33));
            // the last period is resampled too: the mean of 23 x 100 and 340 is 110
            var last = Run(s => s.CBModelFull = R.B, Series(i => i == 23 ? 340 : 100)).host;
            // If the last period were left out, the mean would be 100. The range 105..115 shows it
            // was drawn on.
            Assert.All(Row(last, 2, 27), f => Assert.InRange(f, 105, 115));
        }

        [Fact]
        public void MovingMedianWindowsStayWithinTheSeries()
        {
            // 24 periods, shorter than a season of 30: the moving median; the level came back to 100 for the last 7 periods
            var (host, _) = Run(s => { s.CB_Period = R.CiklSvoi; s.CBTimeCycle = "30"; s.CBModelNotFull = R.ModelMed; },
                Series(i => i < 3 || i >= 17 ? 100 + i % 3 : 50 + i % 3));
            // Periods 17..23 hold 100..102. A median window drawn only from them gives forecasts
            // within 99..103, whereas one reaching into the 50s would not.
            Assert.All(Row(host, 2, 27), f => Assert.InRange(f, 99, 103));
        }

        [Fact]
        public void TextCellsKeepTheirSignAndDecimals()
        {
            S.Default.Reset();
            try
            {
                S.Default.tBForecastModelError = true;
                var host = new AddInHost(new[] { Trend });
                // Column E is the third period and column F the fourth. The texts carry a unit, a
                // minus sign, a space between thousands and a comma before the decimals.
                host.Sheet.Cells[2, 5] = "-12.5 шт";
                host.Sheet.Cells[2, 6] = "1 234,5 шт";
                Ui.Closing(() => host.AddIn.Forecast4AC(1, 0));
                // The error sheet starts its data one column further right, in column 4, so period
                // column c is read at c + 1.
                Assert.Equal(new[] { -12.5, 1234.5 }, new[] { 5, 6 }.Select(c => (double)Sheet(host, R.ShRaschetError).Cells[2, c + 1].Value));
            }
            finally
            {
                S.Default.Reset();
            }
        }

        [Fact]
        public void QuartileFactorsReadTheSameUnderARussianOrInvariantNumberFormat()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // The empty name selects the invariant culture.
                foreach (var name in new[] { "ru-RU", "" })
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
                    foreach (var factor in new[] { "1.5", "2,5", "2.5" })
                    {
                        var (host, boxes) = Run(s => s.tbKvartVerh = factor, Trend);
                        Assert.Equal(new[] { R.Gotovo }, boxes);
                        // The first trend forecast is about 100 + 5 * 24 = 220, so it lands within
                        // 200..250 whichever way the factor is written.
                        Assert.InRange((double)host.Value(2, 27), 200, 250);
                    }
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void CmdBForcWritesTheUpperOrLowerBorderInPlaceOfTheForecast()
        {
            var forecast = Row(Run(s => { }, Trend).host, 2, 27);
            var top = Row(Run(s => s.CmdBForc = R.GranicaVerh, Trend).host, 2, 27);
            var bottom = Row(Run(s => s.CmdBForc = R.GranicaNiz, Trend).host, 2, 27);
            for (int k = 0; k < 6; k++)
            {
                Assert.True(top[k] > forecast[k] + 1);
                // The upper and lower borders lie at the same distance from the forecast, to 6
                // decimal places.
                Assert.Equal(top[k] - forecast[k], forecast[k] - bottom[k], 6);
            }
        }

        [Fact]
        public void CmdBForcTrendWritesTheTrendLineAndSeasonalityTheSeasonalIndices()
        {
            var (host, _) = Run(s => s.CmdBForc = R.TR, Trend, Seasonal);
            // Column 26 holds the last data value, so the first step is skipped. After it, the
            // written trend line must rise by about 5 per period.
            Assert.All(Row(host, 2, 26, 7).Zip(Row(host, 2, 27), (a, b) => b - a).Skip(1), step => Assert.InRange(step, 4, 6));
            // The trend fitted to the sine wave is nearly flat: it varies by at most 20 across six
            // periods.
            Assert.InRange(Row(host, 3, 27).Max() - Row(host, 3, 27).Min(), 0, 20);

            (host, _) = Run(s => s.CmdBForc = R.StSes, Trend, Seasonal);
            Assert.All(Row(host, 2, 27), index => Assert.InRange(index, 0.95, 1.05));
            var season = Row(host, 3, 27);
            // In the seasonal index mode the trend series has indices near 1. The sine series
            // peaks at position 3 with an index near 280 / 200 = 1.4.
            Assert.Equal(3, Array.IndexOf(season, season.Max()));
            Assert.InRange(season.Max(), 1.25, 1.5);
        }

        [Fact]
        public void RoundingAndMinusToNullShapeTheWrittenForecast()
        {
            var (host, _) = Run(s => { s.CB_okrug = R.Okrug3; s.tBminusToNull = true; }, Trend, Falling);
            Assert.All(Row(host, 2, 27), f => Assert.Equal(Math.Round(f), f));
            // The falling line continues with 20 and 10. Its later values below zero are written
            // as 0.
            Assert.Equal(new double[] { 20, 10, 0, 0, 0, 0 }, Row(host, 3, 27));
            // No output switch is on, so column 33 stays empty.
            Assert.Null(host.Value(3, 33));
        }

        [Fact]
        public void EmptySelectionWarnsAndWritesNothing()
        {
            S.Default.Reset();
            var host = new AddInHost(new[] { Trend }, "Z2");
            // The warning comes first and the completion box still follows, while AA2 stays empty.
            Assert.Equal(new[] { R.WarningDataToList, R.Gotovo }, Ui.Closing(() => host.AddIn.Forecast4AC(1, 0)));
            Assert.Null(host.Value(2, 27));
        }

        [Fact]
        public void StepwiseSheetHoldsEachSeriesModelForecastAndBorders()
        {
            var (host, _) = Run(s => s.CB_PoshagNaList = true, Trend);
            var list = Sheet(host, R.ShRaschetList);
            Assert.Equal(R.StTochPod, list.Cells[1, 3].Value);
            Assert.Equal(R.StTr, list.Cells[4, 3].Text);
            Assert.Equal("G1", list.Cells[18, 1].Value);
            Assert.Equal(Trend, Enumerable.Range(4, 24).Select(c => (double)list.Cells[3, c].Value));
            // Row 16 must equal row 3 minus row 15 in every data column: the data minus the model.
            Assert.All(Enumerable.Range(4, 24), c => Assert.Equal(list.Cells[3, c].Value - list.Cells[15, c].Value, (double)list.Cells[16, c].Value, 9));
            for (int k = 0; k < 6; k++)
            {
                Assert.Equal(Row(host, 2, 27)[k], (double)list.Cells[10, 4 + k].Value);
                // Rows 13 and 14 must bracket the forecast in row 10, with row 13 above it and row
                // 14 below.
                Assert.True(list.Cells[13, 4 + k].Value > list.Cells[10, 4 + k].Value && list.Cells[10, 4 + k].Value > list.Cells[14, 4 + k].Value);
            }
        }

        [Fact]
        public void ModelErrorSheetHoldsDataModelAndTheirDifference()
        {
            var (host, _) = Run(s => s.tBForecastModelError = true, Trend);
            var list = Sheet(host, R.ShRaschetError);
            Assert.Equal(R.Er, list.Cells[4, 3].Value);
            for (int c = 4; c < 28; c++)
            {
                Assert.Equal(Trend[c - 4], (double)list.Cells[2, c].Value);
                // Row 4 must equal row 2 minus row 3, the data minus the model, to 9 places.
                Assert.Equal(list.Cells[2, c].Value - list.Cells[3, c].Value, (double)list.Cells[4, c].Value, 9);
            }
            // The model row continues past the data with the six forecasts and ends there, so
            // column 34 stays empty.
            Assert.Equal(Row(host, 2, 27), Enumerable.Range(28, 6).Select(c => (double)list.Cells[3, c].Value));
            Assert.Null(list.Cells[3, 34].Value);
        }

        [Fact]
        public void BaseSheetListsFactsThenForecastsOneRowAPeriod()
        {
            var (host, _) = Run(s => s.CB_basa1C = true, Trend);
            var list = Sheet(host, R.Basa1C);
            Assert.Equal(R.DataForecast, list.Cells[1, 6].Value);
            Assert.Equal(Enumerable.Repeat("Fact", 24).Concat(Enumerable.Repeat("Forecast", 6)), Enumerable.Range(2, 30).Select(r => (string)list.Cells[r, 5].Value));
            Assert.Equal(Trend.Concat(Row(host, 2, 27)), Enumerable.Range(2, 30).Select(r => (double)list.Cells[r, 6].Value));
            // Period labels keep the host's text names, P1 to P24, for the facts, but the forecast
            // rows carry the numbers 25 to 30.
            Assert.Equal(Enumerable.Range(1, 24).Select(p => "P" + p).Cast<object>().Concat(Enumerable.Range(25, 6).Select(p => (object)(double)p)),
                Enumerable.Range(2, 30).Select(r => list.Cells[r, 1].Value));
            // Rows 26 to 31 are the forecast rows, and on each of them column 8 must exceed column
            // 9.
            Assert.All(Enumerable.Range(26, 6), r => Assert.True(list.Cells[r, 8].Value > list.Cells[r, 9].Value));
            Assert.Null(list.Cells[32, 5].Value);
        }

        [Fact]
        public void BaseSheetDatesTheCleanedDataWithTheirOwnPeriods()
        {
            // The outlier in the first cycle leaves the last 12 periods as cleaned data, on the rows of periods 13-24.
            var (host, _) = Run(s => { s.CB_basa1C = true; s.cbCorrelClear = true; }, Trend.Select((x, i) => i == 0 ? x + 100 : x).ToArray());
            var list = Sheet(host, R.Basa1C);
            // Rows 14 to 25 hold the original trend values from the thirteenth period on, labelled
            // P13 to P24.
            Assert.Equal(Trend.Skip(12), Enumerable.Range(14, 12).Select(r => (double)list.Cells[r, 6].Value));
            Assert.Equal(Enumerable.Range(13, 12).Select(p => "P" + p), Enumerable.Range(14, 12).Select(r => (string)list.Cells[r, 1].Value));
        }

        [Fact]
        public void InTrendModeTheStepwiseErrorAndBaseSheetsStillHoldTheSeriesData()
        {
            var (host, _) = Run(s => { s.CmdBForc = R.TR; s.CB_PoshagNaList = true; s.tBForecastModelError = true; s.CB_basa1C = true; }, Trend);
            // The trend mode replaces the written forecast, but the three extra sheets must still
            // hold the raw series, not the trend.
            Assert.Equal(Trend, Enumerable.Range(4, 24).Select(c => (double)Sheet(host, R.ShRaschetList).Cells[3, c].Value));
            Assert.Equal(Trend, Enumerable.Range(4, 24).Select(c => (double)Sheet(host, R.ShRaschetError).Cells[2, c].Value));
            Assert.Equal(Trend, Enumerable.Range(2, 24).Select(r => (double)Sheet(host, R.Basa1C).Cells[r, 6].Value));
        }

        [Fact]
        public void ARowRunFromTheStepwiseErrorOrBaseSheetEndsOnTheSheetWrittenInItsPlace()
        {
            // A second run started on a sheet the first one wrote: that sheet is deleted and written anew.
            foreach (var (set, name, cell) in new (Action<S>, string, string)[] {
                (s => s.CB_PoshagNaList = true, R.ShRaschetList, "D3"), (s => s.tBForecastModelError = true, R.ShRaschetError, "D2"), (s => s.CB_basa1C = true, R.Basa1C, "F2") })
            {
                // The first run creates the sheet. The test then makes that sheet active and
                // selects a data cell on it before the second run.
                var host = Run(set, Trend).host;
                Sheet(host, name).Activate();
                Sheet(host, name).Range[cell].Select();
                try
                {
                    set(S.Default);
                    Assert.Equal(new[] { R.Gotovo }, Ui.Closing(() => host.AddIn.Forecast4AC(1, 1)));
                }
                finally
                {
                    S.Default.Reset();
                }
                // Assert.Same compares the newly written sheet, found by name, with the active
                // sheet.
                Assert.Same(Sheet(host, name), host.App.ActiveSheet);
            }
        }

        [Fact]
        public void OutputSwitchesWriteAccuracyVariationXyzAndModelNameUnderTheirLabels()
        {
            var (host, _) = Run(s => { s.CB_toch = true; s.cBKoefVar = true; s.cBXYZfact = true; s.CB_BTOpis = true; s.cBPodpisComment = true; }, Trend);
            // Each switch puts its label in row 1 from column 33 on, in the order accuracy,
            // variation, XYZ class and model name.
            Assert.Equal(new object[] { R.StToch, R.KoefVar, R.XYZData, R.StTochPod }, Enumerable.Range(33, 4).Select(c => host.Value(1, c)));
            Assert.Equal(Enumerable.Range(25, 6).Select(p => (double)p), Row(host, 1, 27));
            Assert.InRange((double)host.Value(2, 33), 0.9, 1);
            // The variation uses the population standard deviation, dividing by the count of 24,
            // and relates it to the mean.
            double mean = Trend.Average(), cv = Math.Sqrt(Trend.Sum(x => (x - mean) * (x - mean)) / Trend.Length) / mean;
            Assert.Equal(cv, (double)host.Value(2, 34), 9);
            Assert.Equal("X", host.Value(2, 35));
            Assert.NotEmpty((string)host.Value(2, 36));
        }

        [Fact]
        public void AFractionalXyzBoundClassesTheSameUnderARussianNumberFormat()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
                // The trend's variation, 21.8%, is within an XX bound of 22.5%.
                var (host, _) = Run(s => { s.cBXYZfact = true; s.XXX = 22.5; }, Trend);
                Assert.Equal("XX", host.Value(2, 34));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AbcClassesStayWithTheirRowsPastAnEmptyRow()
        {
            var (host, _) = Run(s => s.ABC_data = true,
                Series(i => 20 + i % 2), new double[0], Series(i => 100 + i % 2), Series(i => 90 + i % 2));
            // Means near 20, 100 and 90 are classed C, A and C. The empty row gets no class, and
            // the rows after it keep their own classes.
            Assert.Equal(new object[] { "C", null, "A", "C" }, Enumerable.Range(2, 4).Select(r => host.Value(r, 33)));
            // The first class cell carries R.ABCData as its comment.
            Assert.Equal(R.ABCData, host.Sheet.Cells[2, 33].Comment.Text());
        }
    }
}
