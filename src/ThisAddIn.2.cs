using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Tools.Excel;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Excel = Microsoft.Office.Interop.Excel;

using LogicNP.CryptoLicensing;
using F4_PRO.Properties;

namespace F4_PRO
{
    public partial class ThisAddIn
    {
        private void DataTodashboardSales(List<F4_PRO.ThisAddIn.ModelsData> ModelData, string StWBName, string StartSheet, long row, long column, long LastColumn, int Fper, int InXP) //построение новой вкладки дашборда на основе DataSales
        {
            Application.ScreenUpdating = false;

            DellSameSheet(F4_PRO.Properties.Resources.ShDashBoardSales);
            RashetNaListDashBoardSales(ModelData, column, LastColumn, Fper, InXP);
            Application.Worksheets.Add(Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            Excel.Worksheet rs = Application.ActiveSheet;
            rs.Name = F4_PRO.Properties.Resources.ShDashBoardSales;
            Excel.ControlFormat cf = rs.Shapes.
                AddFormControl(Excel.XlFormControl.xlScrollBar, 0, 0, 48, 360).ControlFormat;
            cf.Value = 0;
            cf.Min = 0;
            cf.Max = ((int)ModelData.Count * 8 - 8);
            cf.SmallChange = 8;
            cf.LargeChange = 8;
            cf.LinkedCell = "$A$1";

            Excel.Range rng1 = rs.Range[rs.Cells[1, 2], rs.Cells[1, 6]];
            rng1.FormulaR1C1 = "=IF(OFFSET(" + F4_PRO.Properties.Resources.ShRaschet + "!RC,R1C1,0,1,1)=0,NA(),OFFSET(" + F4_PRO.Properties.Resources.ShRaschet + "!RC,R1C1,0,1,1))";
            Excel.Range rng4 = rs.Cells[1, 4];
            rng4.Style = "Percent";

            Excel.Range rng2 = rs.Range[rs.Cells[2, 2], rs.Cells[8, LastColumn - column + 4 + Fper]];
            rng2.FormulaR1C1 = "=IF(OFFSET(" + F4_PRO.Properties.Resources.ShRaschet + "!RC,R1C1,0,1,1)=0,NA(),OFFSET(" + F4_PRO.Properties.Resources.ShRaschet + "!RC,R1C1,0,1,1))";
            Excel.Range rng5 = rs.Range[rs.Cells[4, 4], rs.Cells[6, LastColumn - column + 4 + Fper]];
            rng5.Style = "Percent";

            Excel.Range rng3 = rs.Range[rs.Cells[2, 4], rs.Cells[3, LastColumn - column + 4 + Fper]];
            rng3.Style = "Currency";
            rng3.NumberFormat = "#,##0 ;[Red]-#,##0 ";

            Excel.Range rng6 = rs.Range[rs.Cells[7, 4], rs.Cells[8, LastColumn - column + 4 + Fper]];
            rng6.Style = "Currency";
            rng6.NumberFormat = "#,##0 ;[Red]-#,##0 ";

            Podsvetka(rs, 4, 4, 6, LastColumn - column + 4 + Fper);

            Excel.Range rngX = rs.Range[rs.Cells[3, 4], rs.Cells[3, LastColumn - column + 4 + Fper]];
            Podsvetka(rs, 3, 4, 3, LastColumn - column + 4 + Fper);

            HistogramSales(LastColumn - column + Fper);

            rs.Columns["D:O"].ColumnWidth = 6;

            Application.ScreenUpdating = true;
        }

        private List<double> DiffMonthusPrev(List<double> Data) //Расчет изменения относительно предыдущего значения
        {
            List<double> Output = new List<double>();
            int MaxRows = Data.Count();
            for (int i = 0; i < MaxRows; i++)
            {
                if (i > 0)
                {
                    if (Data[i - 1] != 0)
                    {
                        Output.Add(((Data[i] - Data[i - 1]) / Data[i - 1]));
                    }
                    else
                    {
                        Output.Add(0);
                    }
                }
                else
                {
                    Output.Add(0);
                }
            }

            return Output;
        }

        private List<double> DiffMonthusPrevYear(List<double> Data, int InXP) //Расчет изменения относительно того же периода предыдущего года
        {
            List<double> Output = new List<double>();
            int MaxRows = Data.Count();
            for (int i = 0; i < MaxRows; i++)
            {
                if (i >= InXP)
                {
                    if (Data[i - InXP] != 0)
                    {
                        Output.Add(((Data[i] - Data[i - InXP]) / Data[i - InXP]));
                    }
                    else
                    {
                        Output.Add(0);
                    }
                }
                else
                {
                    Output.Add(0);
                }
            }

            return Output;
        }

        private List<double> DiffSumPrevYear(List<double> Data, int InXP) //Расчет изменения относительно предыдущего значения сумма с начала года
        {
            List<double> Output = new List<double>();
            int MaxRows = Data.Count();
            double NowSum = 0;
            double PrevSum = 0;
            int Per = 0;
            for (int i = 0; i < MaxRows; i++)
            {
                if (i >= InXP)
                {
                    if (Per == InXP) Per = 0;
                    for (int k = 0; k <= Per; k++)
                    {
                        NowSum = NowSum + Data[i - k];
                        PrevSum = PrevSum + Data[i - k - InXP];
                    }
                    if (PrevSum != 0)
                    {
                        Output.Add((NowSum - PrevSum) / PrevSum);
                    }
                    else
                    {
                        Output.Add(0);
                    }
                }
                else
                {
                    Output.Add(0);
                }
            }

            return Output;
        }
    }
}
