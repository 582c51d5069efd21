/*
 * Tests CAbcAnalyzer's ABC classing directly. Classify turns percentage bounds into the analyzer's
 * fractional bands and can switch on the AA, D and E bands. AAABCDE then returns one class per
 * value, in input order. The one test uses eight values that sum to 100, so each value is also its
 * own percentage share.
 */
using System.Linq;
using F4_PRO.Analyzer;
using Xunit;

namespace F4_PRO.Tests
{
    public class AbcAnalyzerTests
    {
        // fills CAbcParameters as ThisAddIn.ReadAbcLetterGroupParameters (ThisAddIn.Abc.cs) does from Settings AA, A..D (percent) and OnAA/OnD/OnE
        static EAbcResult[] Classify(double[] values, bool onAA, bool onD, bool onE, float aa = 15, float a = 50, float b = 80, float c = 95, float d = 99)
        {
            var an = new CAbcAnalyzer();
            var p = an.AbcParameters;
            p.UseAA = onAA;
            // Percent settings become fractions, so 15 becomes 0.15; a disabled band gets -1 as
            // start and end, and the last enabled band ends at 100.
            p.AA = aa / 100f;
            p.A.Start = 0.0; p.A.End = a / 100f;
            p.B.Start = a / 100f; p.B.End = b / 100f;
            p.C.Start = b / 100f; p.C.End = 100.0;
            if (onD)
            {
                p.C.End = c / 100f; p.D.Start = c / 100f; p.D.End = 100.0;
                if (onE) { p.D.End = d / 100f; p.E.Start = d / 100f; p.E.End = 100.0; }
                else { p.E.Start = -1.0; p.E.End = -1.0; }
            }
            else if (onE) { p.C.End = c / 100f; p.E.Start = c / 100f; p.E.End = 100.0; }
            else { p.D.Start = p.D.End = p.E.Start = p.E.End = -1.0; }
            return an.AAABCDE(values.ToList());
        }

        [Fact]
        public void ClassesFollowTheCumulativeShareBands()
        {
            // cumulative shares in descending order: 30 .30, 16 .46, 14 .60, 12 .72, 10 .82, 8 .90, 6 .96, 4 1.00
            double[] v = { 12, 4, 30, 8, 16, 6, 10, 14 };
            EAbcResult AA = EAbcResult.AA, A = EAbcResult.A, B = EAbcResult.B, C = EAbcResult.C, D = EAbcResult.D, E = EAbcResult.E;
            // With no D or E band, 14 reaches .60, past A's .50, so it is B; 10 reaches .82, past
            // B's .80, so it is C. Once C stops at .95, D takes 6 (.96) and 4 (1.00).
            Assert.Equal(new[] { B, C, A, C, A, C, C, B }, Classify(v, false, false, false));
            Assert.Equal(new[] { B, D, A, C, A, D, C, B }, Classify(v, false, true, false));
            Assert.Equal(new[] { B, E, A, C, A, D, C, B }, Classify(v, false, true, true));
            Assert.Equal(new[] { B, E, A, C, A, E, C, B }, Classify(v, false, false, true));
            // AA: shares >= 15% (30, 16) are AA; the rest are classed among themselves (sum 54): 14 .26, 12 .48, 10 .67, 8 .81, 6 .93, 4 1.00
            Assert.Equal(new[] { A, C, AA, C, AA, C, B, A }, Classify(v, true, false, false));
        }
    }
}
