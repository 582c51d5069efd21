namespace F4_PRO
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Microsoft.Office.Tools.Excel;
    using Excel = Microsoft.Office.Interop.Excel;
    using Office = Microsoft.Office.Core;
    using LogicNP.CryptoLicensing;
    using F4_PRO.Properties;

    public partial class ThisAddIn
    {
        /// <summary>
        /// ChtoVivodim picks the output mode, 1 to 11. Any other value only loads the data and then
        /// runs the trailing passes. ColRadov is only passed on to ExctractExcelParam.
        /// </summary>
        public void Forecast4AC(int ChtoVivodim, int ColRadov)
        {
            List<DataNew> DataFromList = new List<DataNew>();   //все данные отсюда
            List<ModelsData> ModelsDataList = new List<ModelsData>();   //все расчеты по моделям тут
            List<SesData> SesonsDataList = new List<SesData>();     //все сезонности тут
            SettingsExtractor SetEx = new SettingsExtractor();
            SetEx.ExtractCalculation();
            int PeriodForecast = SetEx.PeriodF;
            int InXP = SetEx.InXP;
            double sigma = SetEx.TB_Sigma;
            bool CB_APMlanraRexTM = SetEx.CB_APMlanraRexTM;
            string PolnModel = SetEx.PolnModel;
            string NePolnModel = SetEx.NePolnModel;
            string DefName = DefModelName(SetEx.CBModelDefault);
            double DefError = SetEx.CBModelDefError;


            bool PoshagNaList = SetEx.CB_PoshagNaList;
            bool baza1C = SetEx.CB_basa1C;

            bool NolSglag = SetEx.NolSglag;
            // Read straight from the saved settings, not through SettingsExtractor.
            bool ModelError = Settings.Default.tBForecastModelError;
            double QvarhVerh = SetEx.tbKvartVerh;
            double QvarhNiz = SetEx.tbKvartNiz;
            bool CB_Def = SetEx.CB_Def;
            bool cbCorrelClear = SetEx.cbCorrelClear;
            bool cbVar = SetEx.cBVar;

            // Sets the sheet position and bounds read below (StartR, StartC, LastCol, LastRow). It
            // must run before the row loop.
            ExctractExcelParam(ColRadov, SetEx.CB_NewBook, SetEx.CB_List);


            // When the last column equals the start column, there is no data column to read.
            // Nothing is computed, but the status text and the final message below still appear.
            if (this.LastCol == this.StartC)
            {
                //значит рядов пол листа не заполнены
                MessageBox.Show(Resources.WarningDataToList);
            }
            else
            {

                // Both bounds are inclusive: StartR 2 and LastRow 10 read 9 rows.
                for (long i = this.StartR; i <= this.LastRow; i++)
                {
                    DataFromList = AddNewDataToList(DataFromList, NewDataFromExcelCrosTabel(this.StWBName, this.StartSheet, i, this.StartC, this.LastCol, this.StartR));
                    Application.StatusBar = Resources.StatusGruzimData + i;
                }

                //вызываю метод создания всяких коробчатых диаграмм
                if (CB_Def && ChtoVivodim != 8 && ChtoVivodim != 9)
                {
                    //для всех выводов, КРОМЕ подготовки базы данных для всяких blockplot-ов
                    PodgotovkaBoxplotsRaschet(DataFromList, this.StWBName, this.StartSheet, this.StartR, this.StartC, this.LastCol, CB_Def, InXP, sigma, DefName, NolSglag, DefError, QvarhVerh, QvarhNiz, cbCorrelClear, false);
                }





                if (ChtoVivodim == 1)
                {
                    // Seasonality takes precedence: the trend flag is only checked when OB_ses is
                    // false.
                    if (SetEx.OB_ses)      //если сезонность
                    {
                        SesonsDataList = SesonsForecastMain(DataFromList, PeriodForecast, InXP);

                        SesonDataToExcelList(SesonsDataList, this.StWBName, this.StartSheet, this.StartR, this.StartC, this.LastCol, PeriodForecast);

                        // ModelsDataList stays empty in the seasonal branch, so the step-by-step
                        // sheet pass is turned off here. The error and database passes below still
                        // run with the empty list.
                        PoshagNaList = false;       //лист отменяю
                    }
                    else
                    {
                        if (SetEx.OB_Trend)
                        {
                            ModelsDataList = RascetTrendMain(DataFromList, PeriodForecast, InXP, sigma);
                        }
                        else
                        {
                            ModelsDataList = RascetForecastMain(DataFromList, PeriodForecast, InXP, sigma, CB_APMlanraRexTM, PolnModel, NePolnModel, DefName, DefError);
                        }


                        // ToList hands the writer a new list, so changes it makes to the list
                        // itself do not reach ModelsDataList used by the passes below.
                        DataToExcelListMain(ModelsDataList.ToList(), StWBName, StartSheet, StartR, StartC, LastCol, PeriodForecast, false);
                    }
                }
                else if (ChtoVivodim == 2)
                {
                    ModelsDataList = RascetForecastMain(DataFromList, PeriodForecast, InXP, sigma, CB_APMlanraRexTM, PolnModel, NePolnModel, DefName, DefError);

                    DataToExcelListMain(ModelsDataList.ToList(), StWBName, StartSheet, StartR, StartC, LastCol, PeriodForecast, false);
                    // Needs at least one model result. The dashboard takes InXP from the first
                    // model, not from the setting.
                    DataTodashboard(ModelsDataList, StWBName, StartSheet, StartR, StartC, LastCol, PeriodForecast, ModelsDataList[0].InXP);
                }
                else if (ChtoVivodim == 3)
                {
                    ModelsDataList = RascetForecastMain(DataFromList, PeriodForecast, InXP, sigma, CB_APMlanraRexTM, PolnModel, NePolnModel, DefName, DefError);

                    ChartDataForecastBoarder(ModelsDataList);       //граф одного ряда с интервалами


                    // When CB_ForGraf is set, results go to the chart only and nothing is written
                    // to the sheet.
                    if (!SetEx.CB_ForGraf)
                    {
                        //если не только на графике
                        DataToExcelListMain(ModelsDataList.ToList(), StWBName, StartSheet, StartR, StartC, LastCol, PeriodForecast, false);
                    }
                }
                else if (ChtoVivodim == 4)
                {
                    // This raised value is also what the step-by-step, model-error and database
                    // passes below receive.
                    if (PeriodForecast < InXP) PeriodForecast = InXP;       //если расчетный период меньше входящего, то беру входящий

                    SesonsDataList = SesonsForecastMain(DataFromList, PeriodForecast, InXP);

                    ChartSesons(SesonsDataList, InXP);       //граф сезонности

                    if (!SetEx.CB_ForGraf)
                    {
                        //если не только на графике
                        SesonDataToExcelList(SesonsDataList, StWBName, StartSheet, StartR, StartC, LastCol, PeriodForecast);
                    }
                }
                else if (ChtoVivodim == 5)      //Графические данные по всем рядам
                {
                    ModelsDataList = RascetForecastMain(DataFromList, PeriodForecast, InXP, sigma, CB_APMlanraRexTM, PolnModel, NePolnModel, DefName, DefError);

                    ChartDataForecast(ModelsDataList);       //для графиков

                    if (!SetEx.CB_ForGraf)
                    {
                        //не только на графике
                        DataToExcelListMain(ModelsDataList.ToList(), StWBName, StartSheet, StartR, StartC, LastCol, PeriodForecast, false);
                    }
                }
                else if (ChtoVivodim == 6)
                {
                    ModelsDataList = RascetForecastMain(DataFromList, PeriodForecast, InXP, sigma, CB_APMlanraRexTM, PolnModel, NePolnModel, DefName, DefError);

                    // Inclusive column count: StartC 2 and LastCol 13 give 12.
                    ChartDataForecastDinamika(ModelsDataList, this.LastCol - this.StartC + 1, InXP);    //для графиков, динамика, тут не совсем то, но тоже полезно

                    if (!SetEx.CB_ForGraf)
                    {
                        //не только на графике
                        DataToExcelListMain(ModelsDataList.ToList(), StWBName, StartSheet, StartR, StartC, LastCol, PeriodForecast, false);
                    }
                }
                else if (ChtoVivodim == 7)
                {
                    //строю только boxplot
                    BoxplotsRaschet(DataFromList, this.StWBName, this.StartSheet, this.StartR, this.StartC, this.LastCol);
                }
                else if (ChtoVivodim == 8)
                {
                    //готовлю данные для выводов boxplot
                    PodgotovkaBoxplotsRaschet(DataFromList, this.StWBName, this.StartSheet, this.StartR, this.StartC, this.LastCol, false, InXP, sigma, DefName, NolSglag, DefError, QvarhVerh, QvarhNiz, cbCorrelClear, cbVar);
                }
                else if (ChtoVivodim == 9)
                {
                    //готовлю данные для boxplot с РАЗЛОЖЕНИЕМ на компоненты
                    PodgotovkaBoxplotsRaschet(DataFromList, this.StWBName, this.StartSheet, this.StartR, this.StartC, this.LastCol, true, InXP, sigma, DefName, NolSglag, DefError, QvarhVerh, QvarhNiz, cbCorrelClear, cbVar);
                }
                else if (ChtoVivodim == 10) //панелька управления
                {
                    ModelsDataList = RascetForecastMain(DataFromList, PeriodForecast, InXP, sigma, CB_APMlanraRexTM, PolnModel, NePolnModel, DefName, DefError);


                    DataToExcelListMain(ModelsDataList.ToList(), StWBName, StartSheet, StartR, StartC, LastCol, PeriodForecast, false);
                    DataTodashboardSales(ModelsDataList, StWBName, StartSheet, StartR, StartC, LastCol, PeriodForecast, InXP);
                }
                else if (ChtoVivodim == 11) //панелька управления
                {
                    ModelsDataList = RascetForecastMain(DataFromList, PeriodForecast, InXP, sigma, CB_APMlanraRexTM, PolnModel, NePolnModel, DefName, DefError);


                    // Only the plan dashboard (mode 11) passes true here; every other mode passes
                    // false.
                    DataToExcelListMain(ModelsDataList.ToList(), StWBName, StartSheet, StartR, StartC, LastCol, PeriodForecast, true);
                    DashBoardPlan(ModelsDataList, StWBName, StartSheet, StartR, StartC, LastCol, PeriodForecast, InXP);
                }


                // These passes run after every mode. Modes 4, 7, 8 and 9, and the seasonal path of
                // mode 1, never fill ModelsDataList, so those passes get an empty list.
                if (PoshagNaList)
                {
                    PoshagoviyRashetNaList(ModelsDataList, this.StartC, this.LastCol, PeriodForecast, InXP);
                }
                if (ModelError)
                {
                    RashetNaListDataModelError(ModelsDataList, this.StartC, this.LastCol, PeriodForecast, InXP);
                }
                if (baza1C)
                {
                    Tobasa(ModelsDataList, this.StartC, this.LastCol, PeriodForecast, InXP);//пишу в БАЗУ
                }



            }

            // Reached on both the warning and the compute path. An exception thrown above skips
            // the status reset and leaves ScreenUpdating as it was.
            Application.StatusBar = Resources.StStatusGotovo;
            Application.ScreenUpdating = true;

            MessageBox.Show(Resources.Gotovo);

        }

        public string StWBName { get; set; }
        public string StartSheet { get; set; }
        public long StartC { get; set; }
        public long StartR { get; set; }
        public long LastCol { get; set; }
        public long LastRow { get; set; }
        public long CollsLimit { get; set; }
        public long RowsLimit { get; set; }
    }
}
