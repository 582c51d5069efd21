/*
 * Holds the output of one forecasting run: the forecast, its upper and lower bands, the fitted
 * model and its component series, coefficients, a model name, integer parameters, accuracy scores
 * and InXP. Each constructor fills the properties by plain assignment. The lists passed in are
 * therefore shared with the caller and with any copy, not duplicated, so editing a list in place
 * changes it for every holder. Constructors that take no accuracy scores leave TochnostAv, AMAPE,
 * MAD and MSE at 0.
 */
using System.Collections.Generic;
using System.Linq;

namespace F4_PRO
{
    public class ForecastResults
    {
        public List<double> TopBorder {  get; private set; }
        public List<double> BottomBorder{ get; private set; }
        public List<double> Model{ get; private set; }
        public List<double> CleanData{ get; private set; }
        public List<double> Forecast{ get; private set; }
        public List<double> Trend{ get; private set; }
        public List<double> Ses{ get; private set; }
        public List<double> Sigma{ get; private set; }
        public List<double> Koeff{ get; private set; }
        public string ModelName{ get; private set; }
        public int Param1{ get; private set; }
        public int Param2{ get; private set; }
        public int Param3{ get; private set; }
        public int Param4{ get; private set; }
        public double TochnostAv{ get; private set; }
        public double AMAPE{ get; private set; }
        public double MAD{ get; private set; }
        public double MSE{ get; private set; }
        public int InXP { get; private set; }



        public ForecastResults(List<double> forecast, List<double> topBorder, List<double> bottomBorder, List<double> model, List<double> trend, List<double> ses,
            List<double> sigma, List<double> koeff, string modelname, int param1, int param2, int param3, int param4, double tochnostAv, double amape, double mad, double mse,int InXP)
        {
            this.Forecast = forecast;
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
            this.InXP = InXP;
            // No cleaned series is supplied here, so CleanData gets a fresh one-element list
            // holding 0 and is never null; the copy constructor taking CleanDataInput is the way
            // to attach a real one.
            CleanData=new List<double>() { 0 };
        }

        /// <summary>
        /// Same as the constructor above but without accuracy scores, which stay at their default
        /// 0; the copy constructors only carry over whatever the source holds.
        /// </summary>
        public ForecastResults(List<double> forecast, List<double> topBorder, List<double> bottomBorder, List<double> model, List<double> trend, List<double> ses,
            List<double> sigma, List<double> koeff, string modelname, int param1, int param2, int param3, int param4, int InXP)
        {
            this.Forecast = forecast;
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
            this.InXP = InXP;
            CleanData = new List<double>() { 0 };
        }

        /// <summary>
        /// Для Eclipse
        /// </summary>
        public ForecastResults(List<double> forecast, List<double> model, string modelname, int InXP)
        {
            // One list instance is assigned to Ses, Sigma and Koeff, so an in-place edit through
            // any of them shows through the other two.
            List<double> a = new List<double>() { 0 };
            this.Forecast = forecast;
            ModelName = modelname;
            // Both bands are the forecast list itself, giving zero-width bands that share their
            // instance with Forecast.
            TopBorder = forecast;
            BottomBorder = forecast;
            Model = model;
            // Trend is a new list of the fitted model followed by the forecast: model {1, 2} and
            // forecast {3} give {1, 2, 3}.
            Trend = model.Concat(forecast.ToList()).ToList();
            Ses = a;
            Sigma = a;
            Koeff = a;
            Param1 = 0;
            Param2 = 0;
            Param3 = 0;
            Param4 = 0;
            CleanData = new List<double>() { 0 };
            this.InXP = InXP;
        }

        /// <summary>
        /// Для тренда
        /// </summary>
        public ForecastResults(List<double> forecast, List<double> topBorder, List<double> bottomBorder, List<double> model, List<double> trend,
            List<double> sigma, List<double> koeff, string modelname, int param1, int param2, int param3, int InXP)
        {
            // Ses gets a one-element zero list, Param4 is fixed to 0, and the accuracy scores stay
            // 0.
            List<double> a = new List<double>() { 0 };
            this.Forecast = forecast;
            TopBorder = topBorder;
            BottomBorder = bottomBorder;
            Model = model;
            Trend = trend;
            Ses = a;
            Sigma = sigma;
            Koeff = koeff;
            ModelName = modelname;
            Param1 = param1;
            Param2 = param2;
            Param3 = param3;
            Param4 = 0;
            this.InXP = InXP;
            CleanData = new List<double>() { 0 };
        }

        /// <summary>
        /// Copies every value of an existing result, sharing its lists, but takes InXP and
        /// CleanData from the arguments; the source object is left unchanged.
        /// </summary>
        public ForecastResults(ForecastResults ForecastResult, int InXP, List<double> CleanDataInput)
        {
            this.Forecast = ForecastResult.Forecast;
            TopBorder = ForecastResult.TopBorder;
            BottomBorder = ForecastResult.BottomBorder;
            Model = ForecastResult.Model;
            Trend = ForecastResult.Trend;
            Ses = ForecastResult.Ses;
            Sigma = ForecastResult.Sigma;
            Koeff = ForecastResult.Koeff;
            ModelName = ForecastResult.ModelName;
            Param1 = ForecastResult.Param1;
            Param2 = ForecastResult.Param2;
            Param3 = ForecastResult.Param3;
            Param4 = ForecastResult.Param4;
            TochnostAv = ForecastResult.TochnostAv;
            AMAPE = ForecastResult.AMAPE;
            MAD = ForecastResult.MAD;
            MSE = ForecastResult.MSE;
            this.CleanData = CleanDataInput;
            this.InXP = InXP;
        }

        /// <summary>
        /// Shallow copy: the new object references the same lists as the source, so it is not
        /// independent for in-place list edits.
        /// </summary>
        public ForecastResults(ForecastResults ForecastResult)
        {
            this.Forecast = ForecastResult.Forecast;
            TopBorder = ForecastResult.TopBorder;
            BottomBorder = ForecastResult.BottomBorder;
            Model = ForecastResult.Model;
            Trend = ForecastResult.Trend;
            Ses = ForecastResult.Ses;
            Sigma = ForecastResult.Sigma;
            Koeff = ForecastResult.Koeff;
            ModelName = ForecastResult.ModelName;
            Param1 = ForecastResult.Param1;
            Param2 = ForecastResult.Param2;
            Param3 = ForecastResult.Param3;
            Param4 = ForecastResult.Param4;
            TochnostAv = ForecastResult.TochnostAv;
            AMAPE = ForecastResult.AMAPE;
            MAD = ForecastResult.MAD;
            MSE = ForecastResult.MSE;
            this.InXP = ForecastResult.InXP;
            CleanData = ForecastResult.CleanData;
        }
    }
}
