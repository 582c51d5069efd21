/*
 * Builds forecasts for a set of series and writes them into an Excel worksheet. TrendForecast runs
 * the trend model on a series, or returns an all-zero forecast when the series sums to zero.
 * AddNewModel packs one result and its accuracy figures into a ModelsData entry appended to the
 * caller's list. PodgogtovkaData may level and then smooth a series, depending on its coefficient
 * of variation. DataToExcelListMain reads the settings, can compute ABC classes over all entries,
 * and then writes each entry's forecast into consecutive worksheet rows, either as values or as
 * formulas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using LogicNP.CryptoLicensing;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Tools.Excel;
using System.Diagnostics;
using Microsoft.Office.Interop.Excel;
using F4_PRO.Properties;
using System.Data.OleDb;
using System.Xml.Serialization;
using System.Security.Cryptography;


namespace F4_PRO

{
    public partial class ThisAddIn
    {
        

        /// <summary>
        /// An empty list also sums to zero, so it takes the fallback branch too. The successful
        /// branch copies the TrendAvto result field by field into a new ForecastResults.
        /// </summary>
        private static ForecastResults TrendForecast(List<double> Data, int Fper, int InXP, double Sigma)
        {

            var functions = new FunctionsForecast();

            ForecastResults trendResults;

            if (Data.Sum() != 0 && Data.Count != 0)
            {
                trendResults = functions.TrendAvto(Data, Fper, InXP, Sigma);

                return new ForecastResults(trendResults.Forecast, trendResults.TopBorder, trendResults.BottomBorder,
                    trendResults.Model, trendResults.Trend, trendResults.Ses, trendResults.Sigma, trendResults.Koeff,
                    trendResults.ModelName, trendResults.Param1, trendResults.Param2, trendResults.Param3, trendResults.Param4, trendResults.InXP);
            }
            else
            {
                var forecast = new List<double>();
                // An Fper of zero or less leaves the fallback forecast empty.
                for (long i = 0; i < Fper; i++)
                {
                    forecast.Add(0d);
                }

                string trendName = "Null";

                return new ForecastResults(forecast, Data, trendName, 12);

            }
            
        }
        /// <summary>
        /// Appends exactly one entry to ModelParam and returns that same list, so the caller's list
        /// is changed in place. Accuracy is measured against CleanData when it sums above zero, and
        /// against the raw Data otherwise.
        /// </summary>
        private static List<ModelsData> AddNewModel(List<ModelsData> ModelParam, ForecastResults ForecastResults, List<double> Data
            , string uroven1, string uroven2, List<string> DateData)
        {
            var tempforecast = new List<double>();

          
            var Settings = new SettingsExtractor();

            Settings.ExtractCalculation();

            var minustonull = Settings.tBminusToNull;

            var Tochn = new List<double>();
            if (ForecastResults.CleanData.Sum() > 0)
            {
                Tochn = ForecastResults.CleanData;
            }
            else
            {
                Tochn = Data;
            }


            // This single-element list is shared by every list field of the placeholder entry, so
            // they all reference one object.
            tempforecast.Add(0d);

            // A forecast from TrendForecast's fallback is all zeros, so it sums to 0 and produces
            // the placeholder entry.
            if (Data.Count > 0 && ForecastResults.Forecast.Sum() != 0)
            {
                ModelParam.Add(new ModelsData

                {
                    uroven1 = uroven1,
                    uroven2 = uroven2,
                    Data = Data,
                    Date = DateData,
                    Forecast = TochnostHelper.MinusToNull(ForecastResults.Forecast, minustonull),
                    TopBorder = ForecastResults.TopBorder,
                    BottomBorder = ForecastResults.BottomBorder,
                    Model = ForecastResults.Model.Take(Tochn.Count).ToList(),
                    Trend = ForecastResults.Trend,
                    Ses = ForecastResults.Ses,
                    Sigma = ForecastResults.Sigma,
                    Koeff = ForecastResults.Koeff,
                    ModelName = ForecastResults.ModelName,
                    Param1 = ForecastResults.Param1,
                    Param2 = ForecastResults.Param2,
                    Param3 = ForecastResults.Param3,
                    Param4 = ForecastResults.Param4,

                    TochnostAv = TochnostHelper.TochnostModeli(Tochn, ForecastResults.Model, 0),
                    MAPE = TochnostHelper.MAPE(Tochn, ForecastResults.Model),
                    MAD = TochnostHelper.MAD(Tochn, ForecastResults.Model),
                    MSE = TochnostHelper.MSE(Tochn, ForecastResults.Model),
                    fErrorETS = TochnostHelper.e(Tochn, ForecastResults.Model),
                    InXP = ForecastResults.InXP,
                    CleanData = Tochn
                });
            }
            else
            {
                // The accuracy figures are zero here, and fErrorETS is not set, so it keeps its
                // default.
                ModelParam.Add(new ModelsData

                {
                    uroven1 = uroven1,
                    uroven2 = uroven2,
                    Data = Data,
                    Date = DateData,
                    Forecast = tempforecast,
                    TopBorder = tempforecast,
                    BottomBorder = tempforecast,
                    Model = tempforecast,
                    Trend = tempforecast,
                    Ses = tempforecast,
                    Sigma = tempforecast,
                    Koeff = tempforecast,
                    ModelName = ForecastResults.ModelName,
                    Param1 = ForecastResults.Param1,
                    Param2 = ForecastResults.Param2,
                    Param3 = ForecastResults.Param3,
                    Param4 = ForecastResults.Param4,
                    TochnostAv = 0,
                    MAPE = 0,
                    MAD = 0,
                    MSE = 0,
                    InXP = ForecastResults.InXP,
                    CleanData = Tochn
                });
            }
              

            return ModelParam;
        }
        /// <summary>
        /// The results are read from ViravMassiv and SglagMassiv on the same FunctionsForecast
        /// instance, so each read must follow its call. For example, a coefficient of 0.5 triggers
        /// leveling; if it then drops to 0.4, no smoothing follows. With a coefficient of 0.33 or
        /// less and no zero values, the input list is returned unchanged.
        /// </summary>
        private static List<double> PodgogtovkaData(List<double> Data)
        {
            Debug.WriteLine("Задачи подготовки к данным начались");

            var m = new FunctionsForecast();
            double koefVar = m.KoefVariacii(Data);
            bool exists_0 = Data.Exists(x => x == 0.0);

            if ((koefVar > 0.33) || exists_0)
            {

                m.ViravnivanieDefta(Data);
                Data = m.ViravMassiv;

                koefVar = m.KoefVariacii(Data);
                if (koefVar > 0.6)
                {
                    m.Sglagivanie(Data);
                    Data = m.SglagMassiv;

                }
            }

            Debug.WriteLine("Задачи подготовки закончились");

            return Data;
        }
        /// <summary>
        /// The empty check comes first because Substring(0, 1) throws on an empty string. Any text
        /// that does not start with "=" yields "1".
        /// </summary>
        private static string FirstStringReturner(string Data)
        {
            if (Data == "") return "1";

            if (Data.Substring(0, 1) == "=")
            {
                return "=";

            }
            else
            {
                return "1";
            }
        }
        /// <summary>
        /// Forecast cells span columns LastColumn+1 through LastColumn+Fper. Each ModelData entry
        /// owns one row, starting at row. The row and modelIndex advance even for skipped entries,
        /// so rows stay aligned with the list order.
        /// </summary>
        private void DataToExcelListMain(List<ModelsData> ModelData, string StWBName, string StartSheet
            , long row, long column, long LastColumn, int Fper, Boolean DashBoard)
        {
            var settings = new SettingsExtractor();
            settings.ExtractCalculation();

            var forecastSetting = settings.OB_Forecast;
            var forTop = settings.OB_forTop;
            var forBot = settings.OB_forBot;
            var trendSettings = settings.OB_Trend;

            var drawComments = settings.BPodpisComment;

            // The ABC period options come straight from Settings.Default rather than from the
            // extractor.
            var fullPeriod = Settings.Default.cBfullPeriodABC;
            int ABCPeriod = Settings.Default.tBABCPeriod;


            var okrug = settings.CB_okrug;

            var fillFormulas = settings.CB_Formula;
            var dopFact = settings.CB_Dopfact;
            var dopFactUm = settings.CB_DopfactUm;
            long dataFinColumn = LastColumn + Fper;

            var tekrow = row;
            string nameDopFact = "";
            string nameDopFactUm = "";


            Excel.Worksheet ws = Globals.ThisAddIn.Application.Workbooks[StWBName].Worksheets[StartSheet]
              as Excel.Worksheet;
            long RowCount = ModelData.Count();

            // DopFactorsList returns a sheet name that the R1C1 formulas below refer to. Turning
            // on either factor option replaces the rounding setting with Resources.Okrug3.
            if (dopFact)
            {
                nameDopFact = DopFactorsList(StWBName, StartSheet, ModelData[0].Data.Count, row, RowCount - 1, LastColumn, dataFinColumn, true, Fper);
                okrug = Resources.Okrug3;
            }

            if (dopFactUm)
            {
                nameDopFactUm = DopFactorsList(StWBName, StartSheet, ModelData[0].Data.Count, row, RowCount - 1, LastColumn, dataFinColumn, false, Fper);
                okrug = Resources.Okrug3;
            }

            // Both arrays hold one slot per entry and are indexed by modelIndex. They are filled
            // only when one of the ABC options is on.
            var ABCAnData = new EAbcResult[RowCount];
            var ABCForecastForAnalys = new EAbcResult[RowCount];

            if (settings.ABC_data || settings.ABC_farecast || settings.Cb_ABCFD)
            {
                if (fullPeriod)
                {
                    ABCAnData = MainAbcForDataIn(ModelData.ToList());
                }
                else
                {
                    ABCAnData = MainAbcForDataInCut(ModelData.ToList(), ABCPeriod);
                }

                
                ABCForecastForAnalys = MainAbcForForecastIn(ModelData.ToList());
            }

            int modelIndex = 0;
            foreach (var data in ModelData)
            {
                // Entries with empty or zero-sum data get no output, but the loop still advances
                // past their row.
                if (data.Data.Count != 0 && data.Data.Sum() != 0 )
                {


                    string firstString = ws.Cells[tekrow, LastColumn].FormulaLocal;
                    // When formula filling is on and the last data cell holds a formula, that
                    // formula is AutoFilled across the forecast columns instead of writing values.
                    if (fillFormulas && FirstStringReturner(firstString) == "=")
                    {


                        var rangeStart = ws.Cells[tekrow, LastColumn] as Excel.Range;

                        rangeStart.AutoFill(ws.Range[ws.Cells[tekrow, LastColumn], ws.Cells[tekrow, LastCol + Fper]],
                            Excel.XlAutoFillType.xlFillDefault);
                    }
                    else if (data.Forecast.Sum() != 0)
                    {
                        var forecastokrug = new List<double>();

                        // When both border options are on, the top border takes precedence over
                        // the bottom one; with neither on, the point forecast is used.
                        if (forTop == true)
                            {
                                forecastokrug = Okruglenie(data.TopBorder, okrug).ToList();
                            }
                        else if (forBot == true)
                        {
                            forecastokrug = Okruglenie(data.BottomBorder, okrug).ToList();
                        }
                        else
                        {
                            forecastokrug = Okruglenie(data.Forecast, okrug).ToList();
                        }

                        int k = 0;

                        // RC in R1C1 notation means the same row and column on the named sheet.
                        // For example, a value of 120 with an additive sheet X gives "=120+X!RC"
                        // in each forecast cell.
                        if (dopFact || dopFactUm)
                        {
                            if (dopFact && !dopFactUm)
                            {
                                for (long i = LastColumn + 1; i <= dataFinColumn; i++)
                                {
                                    string rstr = String.Format("={0}+{1}!RC", forecastokrug[k], nameDopFact);

                                    ws.Cells[tekrow, i].FormulaR1C1 = rstr;

                                    k = k + 1;
                                }

                            }
                            if (dopFactUm && !dopFact)
                            {
                                for (long i = LastColumn + 1; i <= dataFinColumn; i++)
                                {
                                    string rstr = String.Format("={0}*{1}!RC", forecastokrug[k], nameDopFactUm);

                                    ws.Cells[tekrow, i].FormulaR1C1 = rstr;

                                    k = k + 1;
                                }


                            }
                            // This branch runs only when both options are on, since the two
                            // branches above require exactly one. The result has the form
                            // "=v*Um!RC+Fact!RC".
                            if (dopFact)
                            {
                                if (dopFactUm)
                                {
                                    for (long i = LastColumn + 1; i <= dataFinColumn; i++)
                                    {
                                        string rstr = String.Format("={0}*{1}!RC+{2}!RC", forecastokrug[k], nameDopFactUm
                                            , nameDopFact);

                                        ws.Cells[tekrow, i].FormulaR1C1 = rstr;

                                        k = k + 1;
                                    }
                                }

                            }



                        }
                        else
                        {
                            // Without factor sheets, rounded numbers are written directly. k walks
                            // the forecast list from index 0, in step with the columns.
                            for (long i = LastColumn + 1; i <= dataFinColumn; i++)
                            {
                                ws.Cells[tekrow, i].value = forecastokrug[k];

                                k = k + 1;
                            }
                        }


                        // Passes this row's accuracy figures, ABC labels, model name and model
                        // formula for writing beside the forecast.
                        DopParamToExcelList(LastCol, Fper, tekrow, row, ws, data.TochnostAv, data.MAPE, data.Data.Count,
                            ModelName(data.ModelName, data.Param1, data.Param2, data.Param3, data.Param4), data.Data
                            , data.Forecast, data.Model, ABCAnData[modelIndex].ToString(),
                            ABCForecastForAnalys[modelIndex].ToString(), data.InXP, data.CleanData,
                            ModelFormula(data.Koeff, data.ModelName, data.Param1, data.Param2, data.Param3, data.Param4),
                            drawComments);



                    }


                }
                modelIndex = modelIndex + 1;

                // Only on the first output row are period numbers written into the row above the
                // forecast columns, and only when comments are on and that row exists. For
                // example, with column 2 and LastColumn 13, the numbering starts at 13.
                if (tekrow == row)
                {
                    int indexCount = (int)(LastColumn - column + 2);

                    for (long i = LastColumn + 1; i <= dataFinColumn; i++)
                    {
                        if (drawComments == true && tekrow > 1)
                        {
                            ws.Cells[tekrow - 1, i] = indexCount;
                        }

                        indexCount = indexCount + 1;
                    }
                }


                tekrow = tekrow + 1;

                // The status bar shows the row number after it has been incremented.
                Globals.ThisAddIn.Application.StatusBar = Resources.StatusForecastToList + tekrow;

            }

            // The whole written block, from the first row to the last, gets the Comma style and
            // then a format with one decimal place that shows negatives in red.
            var TotalRow = ws.Range[ws.Cells[row, LastColumn + 1], ws.Cells[tekrow - 1, LastColumn + Fper]];

            TotalRow.Style = "Comma";
            TotalRow.NumberFormat = "#,##0.0_ ;[Red]-#,##0.0 ";


        }

       

    }
}
