/*
 * Declares plain data structs nested in the ThisAddIn partial class, each grouping text labels
 * with series of doubles or with result values. They are value types, but their List fields are
 * references, so a copied struct shares the same lists. A default instance has every list null.
 */
using System.Collections.Generic;
using LogicNP.CryptoLicensing;
using F4_PRO.Analyzer;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.CSharp.RuntimeBinder;
using System.Security.Permissions;


namespace F4_PRO
{
    public sealed partial class ThisAddIn
    {
        
        public struct DataNew
        {
            public string param1;
            public string param2;
            public List<string> DataMain;
            public List<double> Data;

        }
    
        public struct SesData
        {
            public string uroven1;
            public string uroven2;
            public List<double> Data;
            public List<double> Ses;
            public List<double> SesForecast;
            public int InXP;
            
        }


        /// <summary>
        /// Pairs an EXyzResult with a double value, KoefVar.
        /// </summary>
        public struct DataXYZ
        {
            public EXyzResult XYZ;
            public double KoefVar;
        }

        #region Old_Struct
        /// <summary>
        /// Holds many parallel lists of doubles alongside string labels, four integer parameters
        /// and double metrics named MAPE, MAD and MSE. Nothing in the struct keeps the lists the
        /// same length.
        /// </summary>
        public struct ModelsData
        {
            public string uroven1;
            public string uroven2;
            public List <string> Date;
            public List <double> Data;
            public List <double> TopBorder;
            public List <double> BottomBorder;
            public List <double> Model;
            public List <double> CleanData;
            public List <double> Forecast;
            public List <double> Trend;
            public List <double> Ses;
            public List <double> Sigma;
            public List <double> Koeff;
            public string ModelName;
            public int Param1;
            public int Param2;
            public int Param3;
            public int Param4;
            public double TochnostAv;
            public double MAPE;
            public double MAD;
            public double MSE;
            public int InXP;
            public List <double> fErrorETS;
        }
        #endregion

    }
}
