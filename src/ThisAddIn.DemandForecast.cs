/*
 * Turns a list of demand series into forecasts. RascetForecastMain reads calculation settings, can
 * classify every series with Abc, then forecasts each series through RascetForecast and collects
 * the results with AddNewModel. RascetForecast picks a path from the series length, the sum of its
 * validation slice and the flags: very short series go straight to NovoForecastAvto, zero-sum
 * cases get an all-zero forecast, and the rest go to ABCModelForecaster, NovoForecastAvto or
 * ModelForecaster. ABCModelForecaster maps a class string to a pair of model names from settings
 * and hands off to ModelForecaster, which picks a forecasting method by whether the series has at
 * least InXP points.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Microsoft.Office.Tools;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using System.Resources;

namespace F4_PRO
{
    public sealed partial class ThisAddIn
    {
        /// <summary>
        /// Forecasts every series in DataLists in order and returns the accumulated list from
        /// AddNewModel. Each result is passed along with the item's Data, param1, param2 and
        /// DataMain.
        /// </summary>
        public List<ModelsData> RascetForecastMain(List<DataNew> DataLists, int Fper, int InXP, double Sigma, bool AVF, string PolnModel, string NePolnModel, string ModelDefault, double DefErrModel)
        {
            var ResultForecast = new List<ModelsData>();
            SettingsExtractor extractor = new SettingsExtractor();
            extractor.ExtractCalculation();
            double dValidPeriod = extractor.CBValidPeriod;
            int tBValidPeriodCount = extractor.tBValidPeriodCount;
            bool rBPeriod = extractor.rBPeriod;
            bool bABCForecast = F4_PRO.Properties.Settings.Default.cbABCForecast;
            bool bCorrelClear = extractor.cbCorrelClear;
            bool bFullPeriodABC = F4_PRO.Properties.Settings.Default.cBfullPeriodABC;
            int tBABCPeriod = F4_PRO.Properties.Settings.Default.tBABCPeriod;
            bool bDefModelON = F4_PRO.Properties.Settings.Default.cBDefaultModel;

            // Sized to one entry per series. It is replaced by the Abc result when ABC forecasting
            // is on, and otherwise never read.
            var AbcList = new EAbcResult[DataLists.Count()];

            // A stored validation fraction of zero falls back to 0.2. RascetForecast uses this
            // fraction only when rBPeriod is false; otherwise it uses tBValidPeriodCount.
            if (dValidPeriod == 0)
            {
                dValidPeriod = 0.2;
            }
            // One-based counter that does two jobs: i - 1 is the series' index into AbcList, and i
            // is the number shown in the status bar.
            int i = 1;
            if (bABCForecast == true)
            {
                if (bFullPeriodABC == true)
                {
                    AbcList = Abc(DataLists);
                }
                else
                {
                    // When ABC is not classified over the full period, only a cut copy of the
                    // data, limited by tBABCPeriod, is classified. The forecasts below still use
                    // the full DataLists.
                    List<DataNew> buf = CutDataToABC(DataLists.ToList(), tBABCPeriod);
                    AbcList = Abc(buf);
                }
            }
            foreach (DataNew item in DataLists)
            {
                if (bABCForecast)
                {
                    // Passes the series' class as a string. For example, the third series uses
                    // AbcList[2].ToString(), which ABCModelForecaster then matches against its
                    // class strings.
                    ResultForecast = AddNewModel(ResultForecast, RascetForecast(item.Data, Fper, InXP, Sigma, AVF, PolnModel, NePolnModel, ModelDefault, DefErrModel, dValidPeriod, bCorrelClear, tBValidPeriodCount, rBPeriod, bABCForecast, bDefModelON, AbcList[i - 1].ToString()), item.Data, item.param1, item.param2, item.DataMain);
                }
                else
                {
                    // Without ABC, the ABC argument keeps its default empty string and is never
                    // read.
                    ResultForecast = AddNewModel(ResultForecast, RascetForecast(item.Data, Fper, InXP, Sigma, AVF, PolnModel, NePolnModel, ModelDefault, DefErrModel, dValidPeriod, bCorrelClear, tBValidPeriodCount, rBPeriod, bABCForecast, bDefModelON), item.Data, item.param1, item.param2, item.DataMain);
                }

                // Updated after each series, so after the third one the status bar shows the
                // StatusForecast text followed by 3.
                Application.StatusBar = F4_PRO.Properties.Resources.StatusForecast + i;
                i++;
            }
            return ResultForecast;
        }

        /// <summary>
        /// Chooses how one series is forecast. The order of the checks matters: series of one or
        /// two points are handled before any sum test, and the ABC flag takes priority over AVF.
        /// </summary>
        private static ForecastResults RascetForecast(List<double> Data, int Fper, int InXP, double Sigma, bool AVF, string PolnModel, string NePolnModel, string ModelDefault, double DefErrModel, double dValidPeriod, bool bCorrelClear, int tBValidPeriodCount, bool rBPeriod, bool bABCForecast, bool bDefModelON, string ABC = "")
        {
            FunctionsForecast func = new FunctionsForecast();
            double Sum;
            HashSet<string> modelExceptions = ModelException();

            
                // Sum covers only the validation slice, cut by a point count or by the fraction
                // dValidPeriod. A zero here routes the series to the short-series or all-zero
                // branches below.
                if (rBPeriod)
                {
                    SlicedTestData slicedData = SlicedTestData.Slice(Data.ToList(), tBValidPeriodCount);
                    Sum = slicedData.TestData.Sum();
                }
                else
                {
                    SlicedTestData percSlicedData = SlicedTestData.Slice(Data.ToList(), dValidPeriod);
                    Sum = percSlicedData.TestData.Sum();
                }

                
                ForecastResults Forecast;
                List<double> CorrelData = new List<double>();

                
                    // InXP is a by-value parameter. A detected value therefore applies to this
                    // series only, and the next series arrives with 0 again and is detected anew.
                    if (InXP == 0)
                    {
                        InXP = func.AvtoInXPSes(Data.ToList());
                    }

                    // When cleaning is off, CorrelData is the same list object as Data, not a
                    // copy.
                    if (bCorrelClear)
                    {
                        CorrelData = func.CleanData(Data.ToList(), InXP);
                    }
                    else
                    {
                        CorrelData = Data;
                    }



                    // One- or two-point series are forecast from the raw Data, not CorrelData. The
                    // result is built without InXP or the data.
                    if (Data.Count == 1 || Data.Count == 2)
                    {
                        Forecast = func.NovoForecastAvto(Data, Fper, InXP, Sigma, ModelDefault, DefErrModel, modelExceptions, bDefModelON);
                        return new ForecastResults(Forecast);
                    }
                    // Reached only with three or more points. A zero validation sum with fewer
                    // points than InXP is still sent to NovoForecastAvto instead of getting a zero
                    // forecast.
                    if (Sum == 0 && Data.Count < InXP)
                    {
                        Forecast = func.NovoForecastAvto(Data, Fper, InXP, Sigma, ModelDefault, DefErrModel, modelExceptions, bDefModelON);
                        return new ForecastResults(Forecast);
                    }

                    if (Sum != 0)
                    {

                        // Also checks the whole series. A series whose total sums to zero gets the
                        // zero forecast even when its validation slice does not.
                        if (Data.Sum() != 0 && Data.Count != 0)
                        {
                            if (bABCForecast)
                            {
                                // ABCModelForecaster and ModelForecaster already return
                                // ForecastResults objects, which are wrapped again here together
                                // with InXP and the data that was forecast.
                                return new ForecastResults(ABCModelForecaster(CorrelData.ToList(), Fper, InXP, Sigma, PolnModel, NePolnModel, ModelDefault, DefErrModel, bDefModelON, modelExceptions, ABC), InXP, CorrelData);
                            }
                            else if (AVF)
                            {
                                Forecast = func.NovoForecastAvto(CorrelData.ToList(), Fper, InXP, Sigma, ModelDefault, DefErrModel, modelExceptions, bDefModelON);
                                return new ForecastResults(Forecast, InXP, CorrelData);
                            }
                            else
                            {
                                return new ForecastResults(ModelForecaster(CorrelData.ToList(), Fper, InXP, Sigma, PolnModel, NePolnModel, ModelDefault, DefErrModel, bDefModelON, modelExceptions), InXP, CorrelData);
                            }
                        }
                        else
                        {

                            // Builds Fper zeros, for example [0, 0, 0] when Fper is 3, labelled
                            // "Null". When Fper is 0 the list is empty.
                            List<double> NullForecast = new List<double>();
                            for (long i = 0; i < Fper; i++)
                            {
                                NullForecast.Add(0);
                            }
                            return new ForecastResults(NullForecast, Data, "Null", 12);
                        }
                    }
                    else
                    {
                        // Reached when the validation slice sums to zero and the series has at
                        // least InXP points.
                        List<double> NullForecast = new List<double>();
                        for (long i = 0; i < Fper; i++)
                        {
                            NullForecast.Add(0);
                        }
                        return new ForecastResults(NullForecast, Data, "Null", 12);

                    }
                }



        /// <summary>
        /// Selects the Full and notFull model settings for the given class and forwards them to
        /// ModelForecaster as its two model names. The PolnModel and NePolnModel arguments passed
        /// in are not used on this path.
        /// </summary>
        private static ForecastResults ABCModelForecaster(List<double> Data, int Fper, int InXP, double Sigma, string PolnModel, string NePolnModel, string ModelDefault, double DefErrModel, bool bDefModelON, HashSet<string> ModelException, string ABC)
        {
            ForecastResults Forecast;
            FunctionsForecast func = new FunctionsForecast();

            

            // Exact, case-sensitive string comparisons against the class text produced by
            // RascetForecastMain.
            if (ABC == "AA")
            {
                Forecast = ModelForecaster(Data.ToList(), Fper, InXP, Sigma, F4_PRO.Properties.Settings.Default.cbAAFull, F4_PRO.Properties.Settings.Default.cbAAnotFull, ModelDefault, DefErrModel, bDefModelON, ModelException);

            }
            else if (ABC == "A")
            {
                Forecast = ModelForecaster(Data.ToList(), Fper, InXP, Sigma, F4_PRO.Properties.Settings.Default.cbAFull, F4_PRO.Properties.Settings.Default.cbAnotFull, ModelDefault, DefErrModel, bDefModelON, ModelException);
            }
            else if (ABC == "B")
            {
                Forecast = ModelForecaster(Data.ToList(), Fper, InXP, Sigma, F4_PRO.Properties.Settings.Default.cbBFull, F4_PRO.Properties.Settings.Default.cbBnotFull, ModelDefault, DefErrModel, bDefModelON, ModelException);
            }
            else if (ABC == "C")
            {
                Forecast = ModelForecaster(Data.ToList(), Fper, InXP, Sigma, F4_PRO.Properties.Settings.Default.cbCFull, F4_PRO.Properties.Settings.Default.cbCnotFull, ModelDefault, DefErrModel, bDefModelON, ModelException);
            }
            else if (ABC == "D")
            {
                Forecast = ModelForecaster(Data.ToList(), Fper, InXP, Sigma, F4_PRO.Properties.Settings.Default.cbDFull, F4_PRO.Properties.Settings.Default.cbDnotFull, ModelDefault, DefErrModel, bDefModelON, ModelException);
            }
            else if (ABC == "E")
            {
                Forecast = ModelForecaster(Data.ToList(), Fper, InXP, Sigma, F4_PRO.Properties.Settings.Default.cbEFull, F4_PRO.Properties.Settings.Default.cbEnotFull, ModelDefault, DefErrModel, bDefModelON, ModelException);
            }
            else
            {
                // Any other class string, including the empty default, goes to NovoForecastAvto.
                Forecast = func.NovoForecastAvto(Data.ToList(), Fper, InXP, Sigma, ModelDefault, DefErrModel, ModelException, bDefModelON);
            }
            return new ForecastResults(Forecast, InXP, Data.ToList());
        }

        /// <summary>
        /// Chooses a model method by matching the model name against resource strings. PolnModel
        /// applies when Data has at least InXP points, and NePolnModel applies otherwise.
        /// </summary>
        private static ForecastResults ModelForecaster(List<double> Data, int Fper, int InXP, double Sigma, string PolnModel, string NePolnModel, string ModelDefault, double DefErrModel, bool bDefModelON, HashSet<string> ModelException)
        {
            ForecastResults Forecast;
            FunctionsForecast func = new FunctionsForecast();
            
            // For example, with InXP = 12 a series of 8 points uses NePolnModel, and one of 12 or
            // more uses PolnModel.
            if (Data.Count < InXP)
            {
                if (NePolnModel == F4_PRO.Properties.Resources.ModelAvto)
                { 
                    Forecast = func.NovoForecastAvto(Data.ToList(), Fper, InXP, Sigma, ModelDefault, DefErrModel, ModelException, bDefModelON);
                }
                else if (NePolnModel == F4_PRO.Properties.Resources.ModelTr)
                {
                    Forecast = func.TrendAvto(Data.ToList(), Fper, InXP, Sigma);
                }
                else if (NePolnModel == F4_PRO.Properties.Resources.ModelMA)
                {
                    Forecast = func.MAAvto(Data.ToList(), Fper, InXP, Sigma);
                }
                else if (NePolnModel == F4_PRO.Properties.Resources.ModelMA2)
                {
                    Forecast = func.MA2Avto(Data.ToList(), Fper, InXP, Sigma);
                }
                else if (NePolnModel == F4_PRO.Properties.Resources.ModelMed)
                {
                    Forecast = func.MedAvto(Data.ToList(), Fper, InXP, Sigma);
                }
                else if (NePolnModel == F4_PRO.Properties.Resources.B)
                {
                    Forecast = func.Bootstrap(Data.ToList(), Fper, InXP, Sigma);
                }
                else if (NePolnModel == F4_PRO.Properties.Resources.ModelLA)
                {
                    Forecast = func.LAModAvto(Data.ToList(), Fper, InXP, Sigma);
                }
                else if (NePolnModel == F4_PRO.Properties.Resources.ModelMP)
                {
                    Forecast = func.MPForecastModel(Data.ToList(), Fper, InXP, Sigma);
                }
                else
                {
                    // A name that matches none of the resource strings falls back to
                    // AUTOExpHoltVinters.
                    Forecast = func.AUTOExpHoltVinters(Data.ToList(), Fper, InXP, Sigma);
                }

                
            }
            else
            {
                // Unlike the short-series list, this one offers the TrendSes, MASes, MA2Ses and
                // MedSes variants. Bootstrap, LA, MP, the automatic choice and the
                // AUTOExpHoltVinters fallback appear in both lists.
                if (PolnModel == F4_PRO.Properties.Resources.ModelAvto)
                {
                    Forecast = func.NovoForecastAvto(Data.ToList(), Fper, InXP, Sigma, ModelDefault, DefErrModel, ModelException, bDefModelON);
                }
                else if (PolnModel == F4_PRO.Properties.Resources.MOdelTrendSes)
                {
                    Forecast = func.TrendSesAvto(Data.ToList(), Fper, InXP, Sigma);
                }
                else if (PolnModel == F4_PRO.Properties.Resources.ModelMASes)
                {
                    Forecast = func.MASesAvto(Data.ToList(), Fper, InXP, Sigma);
                }
                else if (PolnModel == F4_PRO.Properties.Resources.ModelMA2Ses)
                {
                    Forecast = func.MA2SesAvto(Data.ToList(), Fper, InXP, Sigma);
                }
                else if (PolnModel == F4_PRO.Properties.Resources.ModelMedSes)
                {
                    Forecast = func.MedSesAvto(Data.ToList(), Fper, InXP, Sigma);
                }
                else if (PolnModel == F4_PRO.Properties.Resources.B)
                {
                    Forecast = func.Bootstrap(Data.ToList(), Fper, InXP, Sigma);
                }
                else if (PolnModel == F4_PRO.Properties.Resources.ModelLA)
                {
                    Forecast = func.LAModAvto(Data.ToList(), Fper, InXP, Sigma);
                }
                else if (PolnModel == F4_PRO.Properties.Resources.ModelMP)
                {
                    Forecast = func.MPForecastModel(Data.ToList(), Fper, InXP, Sigma);
                }
                else
                {
                    Forecast = func.AUTOExpHoltVinters(Data.ToList(), Fper, InXP, Sigma);
                }
                
            }
            
            // Runs after whichever model was chosen above, including the automatic one.
            // NovoForecastDefModel receives the chosen forecast together with ModelDefault and
            // DefErrModel.
            if (bDefModelON)
            {
                Forecast = func.NovoForecastDefModel(Data.ToList(), Forecast, Fper, InXP, Sigma, ModelDefault, DefErrModel);
            }
            return new ForecastResults(Forecast, InXP, Data.ToList());
        }

        /// <summary>
        /// Appends one SesData built from the given series, the two level strings and the
        /// seasonality fields of SesonsForecast. It returns the same list instance it was given,
        /// now one entry longer.
        /// </summary>
        static List<SesData> AddNewSes(List<SesData> Sesonnost, SesResults SesonsForecast, List<double> Data, string uroven1, string uroven2)
    {
           
            Sesonnost.Add(new SesData() { uroven1 = uroven1, uroven2 = uroven2, Data = Data, Ses = SesonsForecast.Ses, SesForecast = SesonsForecast.SesForecast, InXP = SesonsForecast.InXP });
            return Sesonnost;
    }
    }
}
