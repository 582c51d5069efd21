/*
 * Splits a series into an earlier part for fitting (NewData) and a trailing part for testing
 * (TestData), either by a fraction or by a count of points.
 */
using System;
using System.Collections.Generic;

namespace F4_PRO
{
    public class SlicedTestData
    {
        public List<double> TestData { get; set; }
        public List<double> NewData { get; private set; }

        public int TestDataLength => TestData.Count;
        public int NewDataLength => NewData.Count;

        public static SlicedTestData Slice(List<double> sourceData, double testOtrezok)
        {
            // Math.Round rounds halves to even: 12 points at 0.2 give 2.4, so 2 test points, and 3
            // points give 0.6, so 1. An empty series gives two empty lists.
            var numTestData = Convert.ToInt32(Math.Round(sourceData.Count * testOtrezok, 0));
            if (numTestData == 0) numTestData = 1;
            if (sourceData.Count == 0) numTestData = 0;
            var numNewData = sourceData.Count - numTestData;

            return new SlicedTestData
            {
                TestData = sourceData.GetRange(numNewData, numTestData),
                NewData = sourceData.GetRange(0, numNewData)
            };
        }

        public static SlicedTestData Slice(List<double> sourceData, int testOtrezok)
        {
            var numNewData = sourceData.Count - testOtrezok;
            if (numNewData > 0)
            {
                return new SlicedTestData
                {
                    TestData = sourceData.GetRange(numNewData, testOtrezok),
                    NewData = sourceData.GetRange(0, numNewData)
                };
            }
            // When the count leaves no earlier part, both properties reference the whole source
            // list itself.
            return new SlicedTestData
            {
                TestData = sourceData,
                NewData = sourceData
            };
        }
    }
}
