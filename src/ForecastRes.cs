/*
 * Holds the outputs of one forecasting run: the forecast series, its upper and lower borders, the
 * fitted model, trend, sigma and coefficient lists, plus the model name, up to four integer
 * parameters and four accuracy figures. Setters are private, so values come only from one of the
 * four constructors, each filling a different subset. Any property a constructor skips keeps its
 * default: null for lists and the name, 0 for numbers. Lists are stored as the caller's
 * references, so later changes to them show through here.
 */
using System.Collections.Generic;

namespace F4_PRO_old
{
    public class ForecastResults
    {
        public List<double> TopBorder { get; private set; }

        public List<double> BottomBorder { get; private set; }

        public List<double> Model { get; private set; }

        public List<double> Forecast { get; private set; }

        public List<double> Trend { get; private set; }

        public List<double> Ses { get; private set; }

        public List<double> Sigma { get; private set; }

        public List<double> Koeff { get; private set; }

        public string ModelName { get; private set; }

        public int Param1 { get; private set; }

        public int Param2 { get; private set; }

        public int Param3 { get; private set; }

        public int Param4 { get; private set; }

        public double TochnostAv { get; private set; }

        public double AMAPE { get; private set; }

        public double MAD { get; private set; }

        public double MSE { get; private set; }

        /// <summary>
        /// Full form that sets every property, including the accuracy figures TochnostAv, AMAPE,
        /// MAD and MSE.
        /// </summary>
        public ForecastResults(List<double> forecast, List<double> topBorder, List<double> bottomBorder, List<double> model, List<double> trend, List<double> ses, List<double> sigma, List<double> koeff, string modelname, int param1, int param2, int param3, int param4, double tochnostAv, double amape, double mad, double mse)
        {
            Forecast = forecast;
            TopBorder = topBorder;
            BottomBorder = bottomBorder;
            Model = model;
            Trend = trend;
            Ses = ses;
            Sigma = sigma;
            Koeff = koeff;
            ModelName = modelname;
            Param1 = param1;
            Param2 = param2;
            Param3 = param3;
            Param4 = param4;
            TochnostAv = tochnostAv;
            AMAPE = amape;
            MAD = mad;
            MSE = mse;
        }

        /// <summary>
        /// Same as the full form without the four accuracy figures, which stay 0.
        /// </summary>
        public ForecastResults(List<double> forecast, List<double> topBorder, List<double> bottomBorder, List<double> model, List<double> trend, List<double> ses, List<double> sigma, List<double> koeff, string modelname, int param1, int param2, int param3, int param4)
        {
            Forecast = forecast;
            TopBorder = topBorder;
            BottomBorder = bottomBorder;
            Model = model;
            Trend = trend;
            Ses = ses;
            Sigma = sigma;
            Koeff = koeff;
            ModelName = modelname;
            Param1 = param1;
            Param2 = param2;
            Param3 = param3;
            Param4 = param4;
        }
        /// <summary>
        /// Minimal form that sets only Forecast and ModelName, so every other list is null and
        /// readers must check before using borders, model or trend.
        /// </summary>
        public ForecastResults(List<double> forecast, string modelname)
        {
            Forecast = forecast;
            ModelName = modelname;
        }
        /// <summary>
        /// This form has no ses list and no fourth parameter, so Ses stays null and Param4 and the
        /// accuracy figures stay 0. After trend it takes sigma directly, so positional calls must
        /// follow this order and not the other constructors'.
        /// </summary>
        public ForecastResults(List<double> forecast, List<double> topBorder, List<double> bottomBorder, List<double> model, List<double> trend, List<double> sigma, List<double> koeff, string modelname, int param1, int param2, int param3)
        {
            Forecast = forecast;
            TopBorder = topBorder;
            BottomBorder = bottomBorder;
            Model = model;
            Trend = trend;
            Sigma = sigma;
            Koeff = koeff;
            ModelName = modelname;
            Param1 = param1;
            Param2 = param2;
            Param3 = param3;
        }
    }
}
