using Microsoft.Office.Tools.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Collections.Generic;
using System.Linq;

namespace F4_PRO
{
    using System.Collections.Generic;
    partial class ThisAddIn
    {
        public List<DataXYZ> XYZ(List<DataNew> DataLists)
        {
            List<ThisAddIn.DataXYZ> NewData = new List<ThisAddIn.DataXYZ>();
            
            List<double> NewKoef = new List<double>();
            var forecastAnalise = new FunctionsForecast();
            //Расчет коэффициентов и добавление в список
            foreach (var data in DataLists)
            {
                if (data.Data.Sum() == 0)
                    NewKoef.Add(0);
                else
                {
                    NewKoef.Add(forecastAnalise.KoefVariacii(data.Data));
                }


            }


            double z2 = Properties.Settings.Default.Z / 100d;
            double z1 = Properties.Settings.Default.Y / 100d;
            double x1 = Properties.Settings.Default.X / 100d;
            double x2 = Properties.Settings.Default.XXX / 100d;

            for (int i = 0; i < NewKoef.Count; i++)
            {
                if ((NewKoef[i] >= 0) && (NewKoef[i] <= x2))
                {
                    NewData.Add(new DataXYZ() { XYZ = EXyzResult.XX, KoefVar = NewKoef[i] });
                    continue;
                }

                if ((NewKoef[i] > x2) && (NewKoef[i] <= x1))
                {
                    NewData.Add(new DataXYZ() { XYZ = EXyzResult.X, KoefVar = NewKoef[i] });
                    continue;
                }

                if ((NewKoef[i] > x1) && (NewKoef[i] <= z1))
                {
                    NewData.Add(new DataXYZ() { XYZ = EXyzResult.Y, KoefVar = NewKoef[i] });
                    continue;
                }
                if ((NewKoef[i] > z1) && (NewKoef[i] <= z2))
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
                ResultData[i] = DataABC[i] / sum;

            }
            return ResultData.ToList();
        }

    }
}
