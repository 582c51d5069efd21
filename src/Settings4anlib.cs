/*
 * A flat container of options for the forecasting code: an input series (Datamas), an output list
 * (ForecastData), period and column values, and many independent booleans, strings and numeric
 * coefficients. Each member is publicly settable and has no logic or validation. Nothing here
 * enforces consistency between related flags.
 */
using System.Collections.Generic;

namespace F4_PRO
{
    public class Settings4anlib
    {
        /// <summary>
        /// These are public fields rather than properties and are never initialised here. They stay
        /// null until a caller assigns them, and callers can replace or mutate them freely.
        /// </summary>
        public List<double> Datamas;
        public List<double> ForecastData;
        /// <summary>
        /// FormSettings4anlib and ForecastSettings4anlib are declared empty below. These properties
        /// start null.
        /// </summary>
        public FormSettings4anlib CalcSettings { get; set; }
        public ForecastSettings4anlib ForecastSettings { get; set; }
        public int PeriodF { get; set; }
        public long LastCol { get; set; }

        /// <summary>
        /// Each OB_ flag is a separate bool defaulting to false. Nothing prevents several from
        /// being true at once.
        /// </summary>
        public bool OB_IFTrend { get; set; }
        public bool OB_IFForAv { get; set; }
        public bool OB_IFEXP { get; set; }
        public bool OB_ATMShot { get; set; }
        public bool OB_ATM { get; set; }
        public bool OB_FMA { get; set; }
        public bool OB_FHV { get; set; }
        public bool OB_FTS { get; set; }

        public bool CB_APMlanraRexTM { get; set; }

        public int CBTimeCycle { get; set; }
        public string CB_Period { get; set; }
        public double TB_Sigma { get; set; }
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



        /// <summary>
        /// The string options default to null, not an empty string.
        /// </summary>
        public string CB_trend { get; set; }
        public bool OBTrAdd { get; set; }
        public bool OBTrMult { get; set; }
        public bool CB_AvExp { get; set; }
        public bool CB_AKPod { get; set; }
        public bool OB_Vint { get; set; }
        public bool OB_Holt { get; set; }
        public bool OB_Exp { get; set; }
        /// <summary>
        /// The coefficients default to 0 unless a caller sets them.
        /// </summary>
        public double KS { get; set; }
        public double KT { get; set; }
        public double KTL { get; set; }

        public bool CB_bestMA { get; set; }
        public bool OB_MA4 { get; set; }
        public bool OB_MA3 { get; set; }
        public bool OB_MA2 { get; set; }
        public bool OB_MA { get; set; }
        public bool OB_Av2Ab { get; set; }
        public bool OB_Av1Pr { get; set; }
        public bool OB_otRost { get; set; }

        /*неопределенные*/
        public bool CB_HVOFF { get; set; }
        /// <summary>
        /// These CB_..OFF switches are plain bools defaulting to false, and nothing in this class
        /// reads them.
        /// </summary>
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


        /// <summary>
        /// It is stored as free text with no parsing or validation here.
        /// </summary>
        public string CB_okrug { get; set; }
        public bool CB_NewBook { get; set; }
        public bool CB_List { get; set; }
        public bool CB_MSE { get; set; }
        public bool CB_MPE { get; set; }

        public bool CB_MAPE { get; set; }

        public bool CB_MAD { get; set; }

        public bool CB_summ { get; set; }
        public bool CB_BTOpis { get; set; }
        public bool CB_YrTr { get; set; }
        public bool CB_pre { get; set; }
        public bool CB_toch { get; set; }
        public string CBAlterMod { get; set; }
        public string CBPrAlter { get; set; }
        public bool CB_AlterMod { get; set; }
        //новые
        public bool CB_delSh { get; set; }
        public bool CB_Dopfact { get; set; }
        public bool CB_ForGraf { get; set; }
        //отчеты
        public bool CB_Def { get; set; }


        public bool OB_Ses4 { get; set; }
        public bool OB_Ses3 { get; set; }
        public bool OB_Ses2 { get; set; }
        public bool OB_SesAv { get; set; }

        public bool CB_ALLEE { get; set; }
    }

    /// <summary>
    /// Both classes declare no members.
    /// </summary>
    public class FormSettings4anlib
    {
    }

    public class ForecastSettings4anlib
    {

    }

}
