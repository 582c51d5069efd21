/*
 * Copies the add-in's saved user settings into public properties that calculation code reads.
 * ExtractCalculation is the single entry point. It assigns most properties straight from settings
 * and parses a few text settings into numbers. It then derives more values in a fixed order:
 * SesExtractor turns the chosen seasonality period into a cycle length, InXP, and ChtoScitaem
 * turns the selected calculation command into one of five mode flags. Two lookups then normalise
 * the full and partial model choices. Until ExtractCalculation has run, the properties hold only
 * their type defaults.
 */
using System;
using F4_PRO.Properties;

namespace F4_PRO
{
    /// <summary>
    /// Holds one snapshot of the settings; calling ExtractCalculation again re-reads every property
    /// it assigns from the current saved settings.
    /// </summary>
    class SettingsExtractor
    {

        #region Properties

        /// <summary>
        /// Filled from the setting named cBPodpisComment, whose name differs in case and prefix
        /// from this property.
        /// </summary>
        public bool BPodpisComment { get; set; }

        /// <summary>
        /// Number of periods, parsed from the text setting tbxPeriodF; ExtractCalculation shows how
        /// bad text fails.
        /// </summary>
        public int PeriodF { get; set; }

        /// <summary>
        /// ExtractCalculation never assigns LastCol, so it stays 0 unless other code sets it.
        /// </summary>
        public long LastCol { get; set; }
        //ИФ - с существующим трендом по последним точкам
        public bool OB_IFTrend { get; set; }
        //ИФ с учетом правил (скачки, строгие значения и тд)
        public bool OB_IFForAv { get; set; }
        //ИФ глобальный по экспоненте
        public bool OB_IFEXP { get; set; }
        //АТМ жесткое значение
        public bool OB_ATMShot { get; set; }
        //АТМ автоопределение
        public bool OB_ATM { get; set; }
        //Формульные
        public bool OB_FMA { get; set; }

        public bool OB_FHV { get; set; }
        //ДФ
        public bool OB_FTS { get; set; }

        public bool CB_APMlanraRexTM { get; set; }

        /// <summary>
        /// Parsed from the text setting CBTimeCycle. SesExtractor uses the same setting as the
        /// cycle length when the period choice matches none of the known resource texts.
        /// </summary>
        public int CBTimeCycle { get; set; }

        /// <summary>
        /// Raw text of the period choice; SesExtractor compares the same setting against resource
        /// strings to set InXP.
        /// </summary>
        public string CB_Period { get; set; }

        public double TB_Sigma { get; set; }

        /// <summary>
        /// OB_forBot, OB_forTop, OB_Trend, OB_ses and OB_Forecast are first copied from settings.
        /// ChtoScitaem may then replace them, and when the command matches it leaves exactly one of
        /// them true.
        /// </summary>
        public bool OB_forBot { get; set; }

        public bool OB_forTop { get; set; }

        public bool OB_Trend { get; set; }

        public bool OB_ses { get; set; }

        public bool OB_Forecast { get; set; }

        public bool CB_besttrend { get; set; }

        public bool OB_LastTrS { get; set; }

        public bool OB_AvTr { get; set; }

        public bool OB_LastTr { get; set; }

        public bool OB_ALLTr { get; set; }

        public string CB_trend { get; set; }

        public bool OBTrAdd { get; set; }

        public bool OBTrMult { get; set; }

        public bool CB_AvExp { get; set; }

        public bool CB_AKPod { get; set; }

        public bool OB_Vint { get; set; }

        public bool OB_Holt { get; set; }

        public bool OB_Exp { get; set; }

        /// <summary>
        /// KS, KT and KTL are copied directly from numeric settings, with no text parsing.
        /// </summary>
        public double KS { get; set; }

        public double KT { get; set; }

        public double KTL { get; set; }
        public bool CB_bestMA { get; set; }
        public bool OB_MA4 { get; set; }

        public bool OB_MA3 { get; set; }

        public bool OB_MA2 { get; set; }

        public bool OB_MA { get; set; }

        public bool OB_AvAv { get; set; }

        public bool OB_AvRost { get; set; }

        public bool OB_AvMult { get; set; }

        public bool OB_AVAd { get; set; }

        public bool CB_HVOFF { get; set; }

        public bool CB_HoltOFF { get; set; }

        public bool CB_ExOff { get; set; }

        public bool CB_Polin6OFF { get; set; }

        public bool CB_Polin5OFF { get; set; }

        public bool CB_Polin4OFF { get; set; }

        public bool CB_Polin3OFF { get; set; }

        public bool CB_Polin2OFF { get; set; }

        public bool CB_LnOFF { get; set; }

        public bool CB_exptrOFF { get; set; }

        public bool CB_lintrOFF { get; set; }

        public bool CB_AVMultOFF { get; set; }

        public bool CB_AVADOFF { get; set; }

        public bool CB_rostOFF { get; set; }

        public bool CB_PBar { get; set; }

        public bool CB_avtoShir { get; set; }

        public bool CB_Podpis { get; set; }

        public string CB_okrug { get; set; }

        public bool CB_NewBook { get; set; }

        public bool CB_List { get; set; }

        public bool CB_MSE { get; set; }

        public bool CB_MPE { get; set; }

        public bool CB_MAPE { get; set; }

        public bool CB_MAD { get; set; }

        public bool CB_MRPE { get; set; }

        public bool CB_Toch2 { get; set; }

        public bool CB_summ { get; set; }

        public bool CB_BTOpis { get; set; }

        public bool CB_YrTr { get; set; }

        public bool CB_pre { get; set; }

        public bool CB_toch { get; set; }





        /// <summary>
        /// CBAlterMod and CBPrAlter keep the setting text as is; CB_AlterMod is a separate boolean
        /// setting.
        /// </summary>
        public string CBAlterMod { get; set; }
        public string CBPrAlter { get; set; }
        public bool CB_AlterMod { get; set; }

        public bool CB_PoshagNaList { get; set; }

        public bool CB_Dopfact { get; set; }

        public bool CB_DopfactUm { get; set; }

        public bool CB_ForGraf { get; set; }

        public bool CB_Def { get; set; }

        public bool OB_Ses4 { get; set; }

        public bool OB_Ses3 { get; set; }

        public bool OB_Ses2 { get; set; }

        public bool OB_SesAv { get; set; }

        public bool CB_ALLEE { get; set; }

        /// <summary>
        /// ExtractCalculation never assigns IndexSes, so it stays 0 unless other code sets it.
        /// </summary>
        public int IndexSes { get; set; }

        /// <summary>
        /// Seasonal cycle length set by SesExtractor: 7, 12 or 4 for the three fixed period
        /// choices, 0 for the CiklAuto choice, and otherwise the parsed CBTimeCycle value.
        /// </summary>
        public int InXP { get; set; }

        /// <summary>
        /// PolnModel and NePolnModel hold the normalised full and partial model names, so each is
        /// either one of its lookup's known resource texts or ModelAvto.
        /// </summary>
        public string PolnModel { get; set; }
        public string NePolnModel { get; set; }

        public bool CB_Formula { get; set; }

        public string CBModelDefault { get; set; }

        /// <summary>
        /// Read from the setting named MinErrorDefMod.
        /// </summary>
        public double CBModelDefError { get; set; }

        /// <summary>
        /// Read from the setting named ValidPeriod.
        /// </summary>
        public double CBValidPeriod { get; set; }

        public bool CB_basa1C { get; set; }

        public bool NolSglag { get; set; }

        public bool tBminusToNull { get; set; }

        public bool ABC_data { get; set; }
        public bool ABC_farecast { get; set; }
        public bool Cb_ABCFD { get; set; }
        public bool cbCorrelClear { get; set; }

        public bool cBVar { get; set; }

        /// <summary>
        /// tbKvartVerh and tbKvartNiz come from text settings parsed as doubles; see
        /// ExtractCalculation for the parse rules.
        /// </summary>
        public double tbKvartVerh { get; set; }

        public double tbKvartNiz { get; set; }

        public int tBValidPeriodCount { get; set; }

        public bool cBFormulaTrend { get; set; }

        public bool rBPeriod { get; set; }

        public bool cbInXPtoList { get; set; }

        #endregion


        /// <summary>
        /// Must run before any property is read. It overwrites every property it assigns with the
        /// current saved settings. It runs SesExtractor, ChtoScitaem and the two model lookups
        /// last, because ChtoScitaem replaces mode flags copied earlier and would lose its effect
        /// if those copies came after it.
        /// </summary>
        public void ExtractCalculation()
        {

            tBValidPeriodCount = F4_PRO.Properties.Settings.Default.tBValidPeriodCount;

            rBPeriod = F4_PRO.Properties.Settings.Default.rBPeriod;

            cbInXPtoList = F4_PRO.Properties.Settings.Default.cbInXPtoList;

            BPodpisComment = (F4_PRO.Properties.Settings.Default.cBPodpisComment);

            cBFormulaTrend= F4_PRO.Properties.Settings.Default.cBFormulaTrend;

            // Commas become dots before an invariant-culture parse, so "0,75" and "0.75" both give
            // 0.75 on any system locale. An empty or non-numeric value throws FormatException, and
            // the properties after this one are then left unassigned.
            tbKvartVerh = Double.Parse(F4_PRO.Properties.Settings.Default.tbKvartVerh.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);

            // Uses the same comma-to-dot parse as the upper bound; for example, "0,25" gives 0.25.
            tbKvartNiz = Double.Parse(F4_PRO.Properties.Settings.Default.tbKvartNiz.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);

            cbCorrelClear= F4_PRO.Properties.Settings.Default.cbCorrelClear;

            cBVar = F4_PRO.Properties.Settings.Default.cBVar;

            tBminusToNull = F4_PRO.Properties.Settings.Default.tBminusToNull;
            NolSglag = F4_PRO.Properties.Settings.Default.NolSglag;

            CB_basa1C = F4_PRO.Properties.Settings.Default.CB_basa1C;

            CBModelDefault = F4_PRO.Properties.Settings.Default.CBModelDefault;

            CBModelDefError = F4_PRO.Properties.Settings.Default.MinErrorDefMod;

            CBValidPeriod = (F4_PRO.Properties.Settings.Default.ValidPeriod);

            CB_Formula = F4_PRO.Properties.Settings.Default.CB_Formula;

            // int.Parse uses the current culture and accepts only whole numbers: "12" gives 12,
            // while "12.5" or an empty string throws FormatException before any later property is
            // set.
            PeriodF = int.Parse(F4_PRO.Properties.Settings.Default.tbxPeriodF);

            //В А Р И А Н Т Ы       П Р О Г Н О З О В

            OB_IFTrend = F4_PRO.Properties.Settings.Default.OB_IFTrend;

            OB_IFForAv = F4_PRO.Properties.Settings.Default.OB_IFForAv;
            //ИФ глобальный по экспоненте,
            OB_IFEXP = F4_PRO.Properties.Settings.Default.OB_IFEXP;

            OB_ATMShot = F4_PRO.Properties.Settings.Default.OB_ATMShot;
            OB_ATM = F4_PRO.Properties.Settings.Default.OB_ATM;
            OB_FMA = F4_PRO.Properties.Settings.Default.OB_FMA;
            OB_FHV = F4_PRO.Properties.Settings.Default.OB_FHV;
            OB_FTS = F4_PRO.Properties.Settings.Default.OB_FTS;

            //Ф О Р М а т
            CB_APMlanraRexTM = F4_PRO.Properties.Settings.Default.CB_APMlanraRexTM;

            // SesExtractor parses this same setting again. A bad value throws here first, so the
            // later parse only ever sees text that already parsed.
            CBTimeCycle = int.Parse(F4_PRO.Properties.Settings.Default.CBTimeCycle);          

            CB_Period = F4_PRO.Properties.Settings.Default.CB_Period;

            TB_Sigma = Convert.ToDouble(F4_PRO.Properties.Settings.Default.TB_Sigma);

            OB_forBot = F4_PRO.Properties.Settings.Default.OB_forBot;

            OB_forTop = F4_PRO.Properties.Settings.Default.OB_forTop;

            OB_Trend = F4_PRO.Properties.Settings.Default.OB_Trend;

            OB_ses = F4_PRO.Properties.Settings.Default.OB_ses;

            OB_Forecast = F4_PRO.Properties.Settings.Default.OB_Forecast;

            CB_besttrend = F4_PRO.Properties.Settings.Default.CB_besttrend;

            OB_LastTrS = F4_PRO.Properties.Settings.Default.OB_LastTrS;

            OB_AvTr = F4_PRO.Properties.Settings.Default.OB_AvTr;

            OB_LastTr = F4_PRO.Properties.Settings.Default.OB_LastTr;

            OB_ALLTr = F4_PRO.Properties.Settings.Default.OB_ALLTr;

            CB_trend = F4_PRO.Properties.Settings.Default.CB_trend;

            OBTrAdd = F4_PRO.Properties.Settings.Default.OBTrAdd;

            OBTrMult = F4_PRO.Properties.Settings.Default.OBTrMult;

            CB_AvExp = F4_PRO.Properties.Settings.Default.CB_AvExp;

            CB_AKPod = F4_PRO.Properties.Settings.Default.CB_AKPod;

            OB_Vint = F4_PRO.Properties.Settings.Default.OB_Vint;

            OB_Holt = F4_PRO.Properties.Settings.Default.OB_Holt;

            OB_Exp = F4_PRO.Properties.Settings.Default.OB_Exp;

            KS = F4_PRO.Properties.Settings.Default.KS;

            KT = F4_PRO.Properties.Settings.Default.KT;

            KTL = F4_PRO.Properties.Settings.Default.KTL;



            CB_bestMA = F4_PRO.Properties.Settings.Default.CB_bestMA;

            OB_MA4 = F4_PRO.Properties.Settings.Default.OB_MA4;

            OB_MA3 = F4_PRO.Properties.Settings.Default.OB_MA3;

            OB_MA2 = F4_PRO.Properties.Settings.Default.OB_MA2;

            OB_MA = F4_PRO.Properties.Settings.Default.OB_MA;

            OB_AvAv = F4_PRO.Properties.Settings.Default.OB_AvAv;

            OB_AvRost = F4_PRO.Properties.Settings.Default.OB_AvRost;

            OB_AvMult = F4_PRO.Properties.Settings.Default.OB_AvMult;

            OB_AVAd = F4_PRO.Properties.Settings.Default.OB_AVAd;

            CB_HVOFF = F4_PRO.Properties.Settings.Default.CB_HVOFF;

            CB_HoltOFF = F4_PRO.Properties.Settings.Default.CB_HoltOFF;

            CB_ExOff = F4_PRO.Properties.Settings.Default.CB_ExOff;

            CB_Polin6OFF = F4_PRO.Properties.Settings.Default.CB_Polin6OFF;

            CB_Polin5OFF = F4_PRO.Properties.Settings.Default.CB_Polin5OFF;

            CB_Polin4OFF = F4_PRO.Properties.Settings.Default.CB_Polin4OFF;

            CB_Polin3OFF = F4_PRO.Properties.Settings.Default.CB_Polin3OFF;

            CB_Polin2OFF = F4_PRO.Properties.Settings.Default.CB_Polin2OFF;

            CB_LnOFF = F4_PRO.Properties.Settings.Default.CB_LnOFF;

            CB_exptrOFF = F4_PRO.Properties.Settings.Default.CB_exptrOFF;

            CB_lintrOFF = F4_PRO.Properties.Settings.Default.CB_lintrOFF;

            CB_AVMultOFF = F4_PRO.Properties.Settings.Default.CB_AVMultOFF;

            CB_AVADOFF = F4_PRO.Properties.Settings.Default.CB_AVADOFF;

            CB_rostOFF = F4_PRO.Properties.Settings.Default.CB_rostOFF;

            CB_PBar = F4_PRO.Properties.Settings.Default.CB_PBar;

            CB_avtoShir = F4_PRO.Properties.Settings.Default.CB_avtoShir;

            CB_Podpis = F4_PRO.Properties.Settings.Default.CB_Podpis;

            CB_okrug = F4_PRO.Properties.Settings.Default.CB_okrug;

            CB_NewBook = F4_PRO.Properties.Settings.Default.CB_NewBook;

            CB_List = F4_PRO.Properties.Settings.Default.CB_List;

            CB_MSE = F4_PRO.Properties.Settings.Default.CB_MSE;

            CB_MPE = F4_PRO.Properties.Settings.Default.CB_MPE;

            CB_MAPE = F4_PRO.Properties.Settings.Default.CB_MAPE;

            CB_MAD = F4_PRO.Properties.Settings.Default.CB_MAD;

            // The source setting is named MRPE, without the CB_ prefix its neighbours use.
            CB_MRPE = F4_PRO.Properties.Settings.Default.MRPE;

            // The source setting is spelled CB_toch2, with a lower-case t.
            CB_Toch2 = F4_PRO.Properties.Settings.Default.CB_toch2;

            CB_summ = F4_PRO.Properties.Settings.Default.CB_summ;

            CB_BTOpis = F4_PRO.Properties.Settings.Default.CB_BTOpis;

            CB_YrTr = F4_PRO.Properties.Settings.Default.CB_YrTr;

            CB_pre = F4_PRO.Properties.Settings.Default.CB_pre;

            CB_toch = F4_PRO.Properties.Settings.Default.CB_toch;




            CBAlterMod = F4_PRO.Properties.Settings.Default.CBAlterMod;

            CBPrAlter = F4_PRO.Properties.Settings.Default.CBPrAlter;
            CB_AlterMod = F4_PRO.Properties.Settings.Default.CB_AlterMod;

            CB_PoshagNaList = F4_PRO.Properties.Settings.Default.CB_PoshagNaList;

            CB_Dopfact = F4_PRO.Properties.Settings.Default.CB_Dopfact;

            CB_DopfactUm = F4_PRO.Properties.Settings.Default.CB_DopfactUm;

            CB_ForGraf = F4_PRO.Properties.Settings.Default.CB_ForGraf;

            CB_Def = F4_PRO.Properties.Settings.Default.CB_Def;

            OB_Ses4 = F4_PRO.Properties.Settings.Default.OB_Ses4;

            OB_Ses3 = F4_PRO.Properties.Settings.Default.OB_Ses3;

            OB_Ses2 = F4_PRO.Properties.Settings.Default.OB_Ses2;

            OB_SesAv = F4_PRO.Properties.Settings.Default.OB_SesAv;

            CB_ALLEE = F4_PRO.Properties.Settings.Default.CB_ALLEE;

            ABC_data = F4_PRO.Properties.Settings.Default.ABC_data;
            ABC_farecast = F4_PRO.Properties.Settings.Default.ABC_farecast;
            Cb_ABCFD = F4_PRO.Properties.Settings.Default.Cb_ABCFD;


            // Both helpers read settings directly rather than the properties above. ChtoScitaem
            // must come after the OB_ flag copies so that its choice of mode wins.
            SesExtractor();
            ChtoScitaem();

            // Model names are resolved last; neither lookup depends on other properties.
            PolnModel = ModelOpredeleniePoln();
            NePolnModel = ModelOpredelenieNePoln();

        }


        /// <summary>
        /// Maps the saved period choice to InXP by exact, case-sensitive comparison with resource
        /// texts: a match with CiklDay gives 7, CiklMonth gives 12, CiklQater gives 4 and CiklAuto
        /// gives 0. Text matching none of the four falls through to CBTimeCycle; for example, an
        /// unmatched period with CBTimeCycle "26" gives 26.
        /// </summary>
        private void SesExtractor()
        {
            // Re-reads the setting instead of using the CB_Period property; both come from the
            // same saved value.
            string cB_Period = F4_PRO.Properties.Settings.Default.CB_Period.ToString(); //Период сезонности
            string CB_DayPer = F4_PRO.Properties.Resources.CiklDay.ToString();
            string CB_MonthPer = F4_PRO.Properties.Resources.CiklMonth.ToString();
            string CB_QuatPer = F4_PRO.Properties.Resources.CiklQater.ToString();
            string CB_AutoPer = F4_PRO.Properties.Resources.CiklAuto.ToString();

            if (cB_Period == CB_DayPer)
            {
                InXP = 7;
            }
            else if (cB_Period == CB_MonthPer)
            {
                InXP = 12;
            }
            else if (cB_Period == CB_QuatPer)
            {

                InXP = 4;
            }

            else if (cB_Period == CB_AutoPer)
            {
                InXP = 0;
            }
            else  
            {
                // ExtractCalculation has already parsed CBTimeCycle into the property, so this
                // parse cannot fail on text that got that far.
                InXP = int.Parse(F4_PRO.Properties.Settings.Default.CBTimeCycle);
            }

        }

        /// <summary>
        /// Returns the full-series model name. Each branch returns the same text it matched, so the
        /// result equals the setting when that setting is one of nine known resource texts, and is
        /// ModelAvto otherwise. The first matching branch wins.
        /// </summary>
        private string ModelOpredeleniePoln()
        {
            string CBModelFull = F4_PRO.Properties.Settings.Default.CBModelFull.ToString();
            if (CBModelFull == F4_PRO.Properties.Resources.ModelAvto.ToString()) return F4_PRO.Properties.Resources.ModelAvto.ToString();
            if (CBModelFull == F4_PRO.Properties.Resources.MOdelTrendSes.ToString()) return F4_PRO.Properties.Resources.MOdelTrendSes.ToString();
            if (CBModelFull == F4_PRO.Properties.Resources.ModelMASes.ToString()) return F4_PRO.Properties.Resources.ModelMASes.ToString();
            if (CBModelFull == F4_PRO.Properties.Resources.ModelMA2Ses.ToString()) return F4_PRO.Properties.Resources.ModelMA2Ses.ToString();
            if (CBModelFull == F4_PRO.Properties.Resources.ModelMedSes.ToString()) return F4_PRO.Properties.Resources.ModelMedSes.ToString();
            if (CBModelFull == F4_PRO.Properties.Resources.B.ToString()) return F4_PRO.Properties.Resources.B.ToString();
            if (CBModelFull == F4_PRO.Properties.Resources.ModelHV.ToString()) return F4_PRO.Properties.Resources.ModelHV.ToString();
            if (CBModelFull == F4_PRO.Properties.Resources.ModelLA.ToString()) return F4_PRO.Properties.Resources.ModelLA.ToString();
            if (CBModelFull == F4_PRO.Properties.Resources.ModelMP.ToString()) return F4_PRO.Properties.Resources.ModelMP.ToString();
            // Any text that matches none of the nine resources falls back to ModelAvto.
            return F4_PRO.Properties.Resources.ModelAvto.ToString();
        }

        /// <summary>
        /// Applies the same normalisation to the partial-series model setting, with its own list of
        /// nine resource texts. B, ModelLA and ModelMP appear in both lists.
        /// </summary>
        private string ModelOpredelenieNePoln()
        {
            string CBModelNotFull = F4_PRO.Properties.Settings.Default.CBModelNotFull.ToString();
            if (CBModelNotFull == F4_PRO.Properties.Resources.ModelAvto.ToString()) return F4_PRO.Properties.Resources.ModelAvto.ToString();
            if (CBModelNotFull == F4_PRO.Properties.Resources.ModelTr.ToString()) return F4_PRO.Properties.Resources.ModelTr.ToString();
            if (CBModelNotFull == F4_PRO.Properties.Resources.ModelMA.ToString()) return F4_PRO.Properties.Resources.ModelMA.ToString();
            if (CBModelNotFull == F4_PRO.Properties.Resources.ModelMA2.ToString()) return F4_PRO.Properties.Resources.ModelMA2.ToString();
            if (CBModelNotFull == F4_PRO.Properties.Resources.ModelMed.ToString()) return F4_PRO.Properties.Resources.ModelMed.ToString();
            if (CBModelNotFull == F4_PRO.Properties.Resources.B.ToString()) return F4_PRO.Properties.Resources.B.ToString();
            if (CBModelNotFull == F4_PRO.Properties.Resources.ModelExp.ToString()) return F4_PRO.Properties.Resources.ModelExp.ToString();
            if (CBModelNotFull == F4_PRO.Properties.Resources.ModelLA.ToString()) return F4_PRO.Properties.Resources.ModelLA.ToString();
            if (CBModelNotFull == F4_PRO.Properties.Resources.ModelMP.ToString()) return F4_PRO.Properties.Resources.ModelMP.ToString();

            return F4_PRO.Properties.Resources.ModelAvto.ToString();
        }

        /// <summary>
        /// Sets the five mode flags from the command setting: StForSes turns on only OB_Forecast,
        /// StSes only OB_ses, GranicaVerh only OB_forTop, StBot only OB_forBot, and TR only
        /// OB_Trend. Comparison is exact and case-sensitive, and the first match wins. If the
        /// command matches none, the flags keep the values ExtractCalculation copied from settings,
        /// so more than one may be true.
        /// </summary>
        private void ChtoScitaem()
        {

            string cmdBForc = F4_PRO.Properties.Settings.Default.CmdBForc.ToString();//Что рассчитываем
            string STForSes = F4_PRO.Properties.Resources.StForSes.ToString();
            string STSes= F4_PRO.Properties.Resources.StSes.ToString();
            string STTop = F4_PRO.Properties.Resources.GranicaVerh.ToString();
            string STBot = F4_PRO.Properties.Resources.StBot.ToString();
            string TR = F4_PRO.Properties.Resources.TR.ToString();

            if (cmdBForc == STForSes)
            {
                OB_Forecast = true;
                OB_ses = false;
                OB_forTop = false;
                OB_forBot = false;
                OB_Trend = false;
            }
            else if (cmdBForc == STSes)
            {
                OB_Forecast = false;
                OB_ses = true;
                OB_forTop = false;
                OB_forBot = false;
                OB_Trend = false;
            }
            else if (cmdBForc == STTop)
            {
                OB_Forecast = false; OB_ses = false; OB_forTop = true; OB_forBot = false; OB_Trend = false;
            }
            else if (cmdBForc == STBot)
            {
                OB_Forecast = false; OB_ses = false; OB_forTop = false; OB_forBot = true; OB_Trend = false;
            }
            else if (cmdBForc == TR)
            {
                OB_Forecast = false; OB_ses = false; OB_forTop = false; OB_forBot = false; OB_Trend = true;
            }

        }

    }
}
