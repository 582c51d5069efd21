/*
 * Holds the limits read by AAABCDE and AbcAnalysis: the AA share cut-off, the UseAA switch, and
 * five cumulative-share bands A to E, all given defaults in the constructor.
 */
namespace F4_PRO.Analyzer
{
    public class CAbcParameters
    {
        #region Const

        public const double DEFAULT_OUT_OF_BOUNDS = -1.0;
        public const double DEFAULT_AA = 0.15;
        public const double DEFAULT_A_START = 0.0;
        public const double DEFAULT_A_END = 0.50;
        public const double DEFAULT_B_START = 0.50;
        public const double DEFAULT_B_END = 0.80;
        public const double DEFAULT_C_START = 0.80;
        public const double DEFAULT_C_END = 0.95;

        #endregion // Const

        #region Public Properties

        public double AA
        { get; set; }

        public CBand A
        { get; set; }

        public CBand B
        { get; set; }

        public CBand C
        { get; set; }

        public CBand D
        { get; set; }

        public CBand E
        { get; set; }

        public bool UseAA
        { get; set; }

        public int ABCPO
        { get; set; }
        #endregion // Public Properties

        #region Constructor

        public CAbcParameters()
        {
            this.AA = DEFAULT_AA;

            // The default bands join end to end: A runs up to 0.50, B up to 0.80 and C up to 0.95.
            this.A = new CBand { Start = DEFAULT_A_START, End = DEFAULT_A_END };
            this.B = new CBand { Start = DEFAULT_B_START, End = DEFAULT_B_END };
            this.C = new CBand { Start = DEFAULT_C_START, End = DEFAULT_C_END };
            // With Start and End both at -1, the test in AbcAnalysis (value > Start and value <=
            // End) can never pass, so by default no item is classed D or E. Cumulative shares
            // above 0.95 therefore become Unknown.
            this.D = new CBand { Start = DEFAULT_OUT_OF_BOUNDS, End = DEFAULT_OUT_OF_BOUNDS };
            this.E = new CBand { Start = DEFAULT_OUT_OF_BOUNDS, End = DEFAULT_OUT_OF_BOUNDS };
        }

        #endregion // Constructor
    }
}
