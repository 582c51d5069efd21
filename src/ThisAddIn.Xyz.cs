/*
 * Sorts input series into XX, X, Y, Z and ZZ bands and converts a list of values into shares of
 * its total. XYZ first computes one coefficient per series, then compares each coefficient against
 * percentage limits read from the settings. Dola is independent of XYZ.
 */
using Microsoft.Office.Tools.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Collections.Generic;
using System.Linq;

namespace F4_PRO
{
    partial class ThisAddIn
    {
        /// <summary>
        /// The output matches the input one-to-one and in the same order, because each series adds
        /// one coefficient and each coefficient adds one result.
        /// </summary>
        public List<DataXYZ> XYZ(List<DataNew> DataLists)
        {
            List<DataXYZ> NewData = new List<DataXYZ>();
            
            List<double> NewKoef = new List<double>();
            var forecastAnalise = new FunctionsForecast();
            //Расчет коэффициентов и добавление в список
            foreach (var data in DataLists)
            {
                // A series that sums to zero gets a coefficient of 0 without calling KoefVariacii,
                // so it falls into the XX band.
                if (data.Data.Sum() == 0)
                    NewKoef.Add(0);
                else
                {
                    NewKoef.Add(forecastAnalise.KoefVariacii(data.Data));
                }


            }


            // The settings hold percentages, so dividing by 100 gives fractions; for example, a
            // setting of 25 becomes 0.25.
            double zLimit = Properties.Settings.Default.Z / 100d;
            double yLimit = Properties.Settings.Default.Y / 100d;
            double xLimit = Properties.Settings.Default.X / 100d;
            double xxLimit = Properties.Settings.Default.XXX / 100d;

            // The bands are tested in order XX, X, Y, Z, and each upper bound is inclusive. With
            // XXX=10 and X=25, a coefficient of 0.2 becomes X. Values above zLimit, and NaN, fall
            // through to ZZ.
            for (int i = 0; i < NewKoef.Count; i++)
            {
                if ((NewKoef[i] >= 0) && (NewKoef[i] <= xxLimit))
                {
                    NewData.Add(new DataXYZ() { XYZ = EXyzResult.XX, KoefVar = NewKoef[i] });
                    continue;
                }

                if ((NewKoef[i] > xxLimit) && (NewKoef[i] <= xLimit))
                {
                    NewData.Add(new DataXYZ() { XYZ = EXyzResult.X, KoefVar = NewKoef[i] });
                    continue;
                }

                if ((NewKoef[i] > xLimit) && (NewKoef[i] <= yLimit))
                {
                    NewData.Add(new DataXYZ() { XYZ = EXyzResult.Y, KoefVar = NewKoef[i] });
                    continue;
                }
                if ((NewKoef[i] > yLimit) && (NewKoef[i] <= zLimit))
                {
                    NewData.Add(new DataXYZ() { XYZ = EXyzResult.Z, KoefVar = NewKoef[i] });
                    continue;
                }
                NewData.Add(new DataXYZ() { XYZ = EXyzResult.ZZ, KoefVar = NewKoef[i] });
            }

            return NewData;
        }
        /// <summary>
        /// Расчет в долях
        /// </summary>
        List<double> Dola(List<double> DataABC)
        {
            var d = DataABC.Count; //размерность
            double sum = DataABC.Sum();
            double[] ResultData = new double[d];
            for (int i = 0; i < d; i++)
            {
                // Each value is divided by the sum, so [1,3] gives [0.25,0.75]. A zero sum gives
                // NaN or infinite shares.
                ResultData[i] = DataABC[i] / sum;

            }
            return ResultData.ToList();
        }

    }
}
