/*
 * Checks TochnostHelper's static helpers: rounding to a power of ten, zeroing negatives, and the
 * accuracy measures on a hand-worked data/model pair.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace F4_PRO.Tests
{
    public class TochnostHelperTests
    {
        [Fact]
        public void Rounding_MinusToNull_AndAccuracyMeasures()
        {
            Assert.Equal(1234.57, TochnostHelper.RoundToIncrement(1234.5678, 2));
            Assert.Equal(1235, TochnostHelper.RoundToIncrement(1234.5678, 0));
            Assert.Equal(1600, TochnostHelper.RoundToIncrement(1567, -2));   // negative Nol: to hundreds
            // 1499 at -3 is 1.499 thousands, which rounds to 1, giving 1000.
            Assert.Equal(1000, TochnostHelper.RoundToIncrement(1499, -3));

            var neg = new List<double> { -1, 2, -0.5 };
            // A copy is passed so neg keeps its negatives for the next assertion, whatever the
            // call does to its argument.
            Assert.Equal(new List<double> { -1, 2, -0.5 }, TochnostHelper.MinusToNull(new List<double>(neg), false));
            Assert.Equal(new List<double> { 0, 2, 0 }, TochnostHelper.MinusToNull(neg, true));

            // data 10 20 0, model 8 25 0: errors 2 5 0
            var d = new List<double> { 10, 20, 0 };
            var m = new List<double> { 8, 25, 0 };
            Assert.Equal((0.8 + 0.8 + 1) / 3, TochnostHelper.TochnostModeli2(d, m, 0), 12);   // min/max per point, 0 vs 0 = 1
            Assert.Equal((0.2 + 0.25 + 0) / 3, TochnostHelper.MAPE(d, m), 12);                 // |e|/data, 0 vs 0 = 0
            Assert.Equal(0.5, TochnostHelper.MAPE(new List<double> { 0, 0 }, new List<double> { 3, 0 }));   // data 0, model 3 counts 1
            // The absolute errors 2, 5 and 0 sum to 7; squared they are 4, 25 and 0, which sum to
            // 29 for MSE.
            Assert.Equal(7 / 3.0, TochnostHelper.MAD(d, m), 12);
            Assert.Equal(29 / 3.0, TochnostHelper.MSE(d, m), 12);
            Assert.Equal(Math.Sqrt(29 / 3.0), TochnostHelper.RMSE(d, m), 12);
            // The mean of the data is 30 / 3 = 10.
            Assert.Equal(7 / 3.0 / 10, TochnostHelper.AMAPE(d, m), 12);                        // MAD / mean of data
        }
    }
}
