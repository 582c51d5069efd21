/*
 * A numeric range from Start to End, used as one classification band.
 */
namespace F4_PRO.Analyzer
{
    public class CBand
    {
        #region Public Properties

        public double Start
        { get; set; }

        public double End
        { get; set; }

        #endregion // Public Properties

    }
}
