/*
 * Writes an optional block of summary columns to the right of one worksheet row that already holds
 * historical data followed by forecast periods. Which columns appear, and in what order, depends
 * on flags in a SettingsExtractor instance and in Properties.Settings.Default. The columns can
 * hold before/forecast sums, accuracy metrics, ABC labels, variation coefficients with XYZ
 * classes, a period value, and the model name and formula. A running column cursor and a matching
 * relative offset are moved together after every column, so later R1C1 formulas can still point
 * back at the data and forecast cells. On the first row of a batch, each column also gets a
 * caption, either in the row above or as a cell comment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Tools.Excel;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Data.SqlClient;
using LogicNP.CryptoLicensing;

namespace F4_PRO
{
    public partial class ThisAddIn
    {

        /// <summary>
        /// Call once per worksheet row, with r as the current row and row as the first row of the
        /// batch; captions are written only when r equals row. Data occupies the Data.Count columns
        /// ending at LastColumn, and the Fper forecast columns run from LastColumn+1 to
        /// LastColumn+Fper. The summary block starts just after them, and enabled options fill
        /// consecutive columns in the fixed order below. The option with cBABCXYZfactforecast is
        /// the one exception: it reserves a column without writing to it.
        /// </summary>
        private void DopParamToExcelList(long LastColumn, int Fper, long r, long row, Microsoft.Office.Interop.Excel.Worksheet sheet, double toch, double MAPE,long Dlinna,  string ModelName, List<double> Data, List<double> Forecast, List<double> Model, string ABCData, string ABCForecast, int InXP2,List<double> CleanData,string ModelFormula,bool bPodpis)
        {

            // A new instance is made and ExtractCalculation is called before any of its flags are
            // read. Many other options further down read Properties.Settings.Default directly
            // instead.
            SettingsExtractor settings = new SettingsExtractor();
            settings.ExtractCalculation();

            bool isDopfact = settings.CB_Dopfact;
            bool isDopfactUm = settings.CB_DopfactUm;
            bool isInXPtoList = settings.cbInXPtoList;

           List<double> save = new List<double>();

            // The metric functions compare against CleanData only when its values sum to a
            // positive number. Otherwise, for example when it is empty or all zeros, the raw Data
            // series is used.
            if (CleanData.Sum() > 0)
            {
                save = CleanData;
            }
            else
            {
                save = Data;
            }

            TochnostHelper h = new TochnostHelper();

            // Cursor for the next summary column: the first free column after the last forecast
            // column. With LastColumn=20 and Fper=3 it starts at 24.
            long LastColumnBZOpisanie = LastColumn + Fper + 1;
            // Kept equal to (LastColumn+Fper) minus the cursor column, because each column written
            // does n-- and LastColumnBZOpisanie++ together. RC[n] therefore always points at the
            // last forecast column. At the start, cursor 24 and n=-1 give 23.
            long n = -1;

            // Fper2 is how far back the "before" sum starts. It normally spans the Fper data
            // columns just before the forecast. When the forecast is longer than the history, the
            // span is cut down to Data.Count, so the range does not run left of the first data
            // column.
            long Fper1 = Fper;
            long Fper2 = (Fper) * 2;
            if (Fper > Data.Count())
            {
                Fper2 = Fper + Data.Count();
            }


            // The three sum columns are written when any of these four flags is set.
            if (isDopfact || isDopfactUm || settings.CB_summ || settings.CB_pre)
            {

                // At cursor 24 with Fper=3, this gives RC[-6]:RC[-4], which is columns 18 to 20:
                // the last three data columns. With Fper=15 and 12 data points, Fper2=27 and the
                // range starts at column LastColumn-11, the first data column.
                string formula = string.Format("=SUM(RC[{0}]:RC[{1}])", -Fper2, (-Fper1 - 1));
                // Written one column to the right, so RC[-Fper-1]:RC[-2] covers exactly the
                // forecast columns LastColumn+1 to LastColumn+Fper.
                string formula2 = string.Format("=SUM(RC[{0}]:RC[{1}])", -Fper1 - 1, -2);
                sheet.Cells[r, LastColumnBZOpisanie].FormulaR1C1 = formula;
                sheet.Cells[r, LastColumnBZOpisanie].Style = "Comma";
                sheet.Cells[r, LastColumnBZOpisanie + 1].FormulaR1C1 = formula2;
                sheet.Cells[r, LastColumnBZOpisanie + 1].Style = "Comma";
                // Ratio of the forecast sum (one column left) to the before sum (two columns
                // left).
                sheet.Cells[r, LastColumnBZOpisanie + 2].FormulaR1C1 = "=RC[-1]/RC[-2]";
                sheet.Cells[r, LastColumnBZOpisanie + 2].Style = "Percent";

                // Captions are added only on the batch's first row. They go into the row above
                // when bPodpis is set and such a row exists; row 1 has none, so there they become
                // cell comments instead.
                if (r == row)
                {
                    if (bPodpis && r > 1)
                    {
                        sheet.Cells[r - 1, LastColumnBZOpisanie] = "До";
                        sheet.Cells[r - 1, LastColumnBZOpisanie + 1] = "Прогноз";
                        sheet.Cells[r - 1, LastColumnBZOpisanie + 2] = "Прогноз/До";
                    }
                    else
                    {

                        sheet.Cells[r, LastColumnBZOpisanie].AddComment();
                        sheet.Cells[r, LastColumnBZOpisanie].Comment.Text("До");
                        sheet.Cells[r, LastColumnBZOpisanie + 1].AddComment();
                        sheet.Cells[r, LastColumnBZOpisanie + 1].Comment.Text("Прогноз");
                        sheet.Cells[r, LastColumnBZOpisanie + 2].AddComment();
                        sheet.Cells[r, LastColumnBZOpisanie + 2].Comment.Text("Прогноз/До");
                    }
                }

                // Three columns were used, so the cursor and n move three times to keep their
                // shared invariant.
                n--;
                LastColumnBZOpisanie++;
                n--;
                LastColumnBZOpisanie++;
                n--;
                LastColumnBZOpisanie++;
            }

            // Each metric block below follows the same pattern: write the value for save against
            // Model, apply a number style, add a caption on the first row, then advance the cursor
            // and n.
            if (settings.CB_toch)
            {
                // The third argument passed here is 0. The result is shown with the Percent style.
                sheet.Cells[r, LastColumnBZOpisanie] = TochnostHelper.TochnostModeli(save, Model, 0);
                Range toch1 = sheet.Cells[r, LastColumnBZOpisanie];
                toch1.Style = "Percent";
                if (r == row)
                {
                    if (bPodpis && r > 1)
                    {
                        sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.StToch;
                    }
                    else
                    {
                        toch1.AddComment();
                        toch1.Comment.Text(Properties.Resources.StToch);
                    }
                }
                n--;
                LastColumnBZOpisanie++;
            }
            // From here on, most options are read from Properties.Settings.Default rather than the
            // extracted settings instance.
            if (Properties.Settings.Default.MAPE)
            {
                sheet.Cells[r, LastColumnBZOpisanie] = TochnostHelper.MAPE(save, Model);
                Range MAPE1 = sheet.Cells[r, LastColumnBZOpisanie];
                MAPE1.Style = "Percent";
                if (r == row)
                {
                    if (bPodpis && r > 1)
                    {
                        sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.StMAPE;
                    }
                    else
                    {
                        MAPE1.AddComment();
                        MAPE1.Comment.Text(Properties.Resources.StMAPE);
                    }
                }
                n--;
                LastColumnBZOpisanie++;
            }
            if (Properties.Settings.Default.MRPE)
            {
                // Like TochnostModeli, MRPE takes 0 as its third argument.
                sheet.Cells[r, LastColumnBZOpisanie] = TochnostHelper.MRPE(save, Model, 0);
                Range MRPE1 = sheet.Cells[r, LastColumnBZOpisanie];
                MRPE1.Style = "Percent";
                if (r == row)
                {
                    if (bPodpis && r > 1)
                    {
                        sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.StMRPE;
                    }
                    else
                    {
                        MRPE1.AddComment();
                        MRPE1.Comment.Text(Properties.Resources.StMRPE);
                    }
                }
                n--;
                LastColumnBZOpisanie++;
            }
            if (Properties.Settings.Default.CB_toch2)
            {
                sheet.Cells[r, LastColumnBZOpisanie] = TochnostHelper.TochnostModeli2(save, Model, 0);
                Range TochMean1 = sheet.Cells[r, LastColumnBZOpisanie];
                TochMean1.Style = "Percent";
                if (r == row)
                {
                    if (bPodpis && r > 1)
                    {
                        sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.StToch2;
                    }
                    else
                    {
                        TochMean1.AddComment();
                        TochMean1.Comment.Text(Properties.Resources.StToch2);
                    }
                }
                n--;
                LastColumnBZOpisanie++;
            }
            if (Properties.Settings.Default.MSE)
            {
                // MSE and MAD use the Comma style instead of Percent, so their results appear as
                // plain numbers.
                sheet.Cells[r, LastColumnBZOpisanie] = TochnostHelper.MSE(save, Model);
                Range MSE1 = sheet.Cells[r, LastColumnBZOpisanie];
                MSE1.Style = "Comma";
                if (r == row)
                {
                    if (bPodpis && r > 1)
                    {
                        sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.StMSE;
                    }
                    else
                    {
                        MSE1.AddComment();
                        MSE1.Comment.Text(Properties.Resources.StMSE);
                    }
                }
                n--;
                LastColumnBZOpisanie++;
            }
            if (Properties.Settings.Default.MPE)
            {
                sheet.Cells[r, LastColumnBZOpisanie] = TochnostHelper.MPE(save, Model);
                Range MPE1 = sheet.Cells[r, LastColumnBZOpisanie];
                MPE1.Style = "Percent";
                if (r == row)
                {
                    if (bPodpis && r > 1)
                    {
                        sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.StMPE;
                    }
                    else
                    {
                        MPE1.AddComment();
                        MPE1.Comment.Text(Properties.Resources.StMPE);
                    }
                }
                n--;
                LastColumnBZOpisanie++;
            }
            if (Properties.Settings.Default.AMAPE)
            {

                // Reuses the name toch1 in a separate block scope; it refers to the AMAPE cell,
                // not the accuracy cell above.
                sheet.Cells[r, LastColumnBZOpisanie] = TochnostHelper.AMAPE(save, Model);
                Range toch1 = sheet.Cells[r, LastColumnBZOpisanie];
                toch1.Style = "Percent";
                if (r == row)
                {
                    if (bPodpis && r > 1)
                    {
                        sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.StAMAPE;
                    }
                    else
                    {
                        toch1.AddComment();
                        toch1.Comment.Text(Properties.Resources.StAMAPE);
                    }
                }
                n--;
                LastColumnBZOpisanie++;
            }
            if (Properties.Settings.Default.MAD)
            {
                sheet.Cells[r, LastColumnBZOpisanie] = TochnostHelper.MAD(save, Model);
                Range MAD1 = sheet.Cells[r, LastColumnBZOpisanie];
                MAD1.Style = "Comma";
                if (r == row)
                {
                    if (bPodpis && r > 1)
                    {
                        sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.StMAD;
                    }
                    else
                    {
                        MAD1.AddComment();
                        MAD1.Comment.Text(Properties.Resources.StMAD);
                    }
                }
                n--;
                LastColumnBZOpisanie++;
            }
            if (Properties.Settings.Default.SMAPE)
            {
                sheet.Cells[r, LastColumnBZOpisanie] = TochnostHelper.SMAPE(save, Model);
                Range MAD1 = sheet.Cells[r, LastColumnBZOpisanie];
                MAD1.Style = "Percent";
                if (r == row)
                {
                    if (bPodpis && r > 1)
                    {
                        sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.StSMAPE;
                    }
                    else
                    {
                        MAD1.AddComment();
                        MAD1.Comment.Text(Properties.Resources.StSMAPE);
                    }
                }
                n--;
                LastColumnBZOpisanie++;
            }
            if (Properties.Settings.Default.ABC_data)
            {
                // The ABC columns store the caller-supplied class strings as literal text, with no
                // formula.
                sheet.Cells[r, LastColumnBZOpisanie] = ABCData;
                Range ABC1 = sheet.Cells[r, LastColumnBZOpisanie];
                if (r == row)
                {
                    if (bPodpis && r > 1)
                    {
                        sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.ABCData;
                    }
                    else
                    {
                        ABC1.AddComment();
                        ABC1.Comment.Text(Properties.Resources.ABCData);
                    }
                }
                n--;
                LastColumnBZOpisanie++;
            }
            if (Properties.Settings.Default.ABC_farecast)
            {
                sheet.Cells[r, LastColumnBZOpisanie] = ABCForecast;
                Range ABC1 = sheet.Cells[r, LastColumnBZOpisanie];
                if (r == row)
                {
                    if (bPodpis && r > 1)
                    {
                        sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.ABCForecast;
                    }
                    else
                    {
                        ABC1.AddComment();
                        ABC1.Comment.Text(Properties.Resources.ABCForecast);
                    }

                }
                n--;
                LastColumnBZOpisanie++;
            }
            if (Properties.Settings.Default.Cb_ABCFD)
            {
                // Concatenates the two class strings, so "A" and "C" give "AC".
                sheet.Cells[r, LastColumnBZOpisanie] = ABCData + ABCForecast;
                Range ABC1 = sheet.Cells[r, LastColumnBZOpisanie];
                if (r == row)
                {
                    if (bPodpis && r > 1)
                    {
                        sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.ABCDataForecast;
                    }
                    else
                    {
                        ABC1.AddComment();
                        ABC1.Comment.Text(Properties.Resources.ABCDataForecast);
                    }

                }
                n--;
                LastColumnBZOpisanie++;
            }
            // This runs for cBXYZfact as well as cBKoefVar, so the XYZ-by-data column written next
            // always finds this coefficient immediately to its left.
            if (Properties.Settings.Default.cBKoefVar || Properties.Settings.Default.cBXYZfact)
            {
                // Both ends are computed from n so that they resolve to the data columns. Example:
                // Data.Count=12, Fper=3, LastColumn=20, cursor 28, n=-5. RC[-8] is column 20 and
                // RC[-19] is column 9, covering all 12 data columns. The result is the population
                // standard deviation divided by the sum over the count of positive cells, so zero
                // periods do not lower the mean.
                string el = string.Format("=STDEVPA(RC[{0}]:RC[-{1}])/(SUM(RC[{0}]:RC[-{1}])/COUNTIF(RC[{0}]:RC[-{1}],\">0\"))", n - Fper1, Data.Count() + Fper1 - n - 1);
                Range k = sheet.Cells[r, LastColumnBZOpisanie];
                k.FormulaR1C1 = el;
                k.Style = "Percent";
                if (r == row)
                {
                    if (bPodpis && r > 1)
                    {
                        sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.KoefVar;
                    }
                    else
                    {
                        k.AddComment();
                        k.Comment.Text(Properties.Resources.KoefVar);
                    }
                }
                LastColumnBZOpisanie++;
                n--;
            }
            if (Properties.Settings.Default.cBXYZfact || Properties.Settings.Default.cBXYZforecast || Properties.Settings.Default.cBXYZfactforecast || Properties.Settings.Default.cBABCXYZfactforecast)
            {
                // The thresholds are formatted with the invariant culture so decimals use a point.
                // R1C1 formulas are parsed with English syntax whatever the user's locale.
                string xxx = Properties.Settings.Default.XXX.ToString(System.Globalization.CultureInfo.InvariantCulture);
                string x = Properties.Settings.Default.X.ToString(System.Globalization.CultureInfo.InvariantCulture); 
                string y = Properties.Settings.Default.Y.ToString(System.Globalization.CultureInfo.InvariantCulture); 
                string z = Properties.Settings.Default.Z.ToString(System.Globalization.CultureInfo.InvariantCulture);
                if (Properties.Settings.Default.cBXYZfact)
                {
                    // Classifies the coefficient one column to the left, checking thresholds from
                    // smallest upward. With X=10, for example, 0.08 becomes "X" if XXX is below 8,
                    // and anything above Z/100 becomes "ZZ". Each threshold is a percentage
                    // divided by 100 inside the formula.
                    string el = string.Format("=IF(RC[-1]<=" + xxx + "/100,\"XX\",IF(RC[-1]<=" + x + "/100,\"X\",IF(RC[-1]<=" + y + "/100,\"Y\",IF(RC[-1]<=" + z + "/100,\"Z\",\"ZZ\"))))");
                    Range k2 = sheet.Cells[r, LastColumnBZOpisanie];
                    k2.FormulaR1C1 = el;
                    if (r == row)
                    {
                        if (bPodpis && r > 1)
                        {
                            sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.XYZData;
                        }
                        else
                        {
                            k2.AddComment();
                            k2.Comment.Text(Properties.Resources.XYZData);
                        }
                    }
                    LastColumnBZOpisanie++;
                    n--;
                }
                if (Properties.Settings.Default.cBXYZforecast)
                {
                    // Resolves to the forecast columns only. At cursor c the left end is
                    // c-(Fper-n-1)=LastColumn+1, and RC[n] is LastColumn+Fper.
                    string el = string.Format("=STDEVPA(RC[-{0}]:RC[{1}])/(SUM(RC[-{0}]:RC[{1}])/COUNTIF(RC[-{0}]:RC[{1}],\">0\"))", Fper1 - n - 1, n);
                    Range k2 = sheet.Cells[r, LastColumnBZOpisanie];
                    k2.FormulaR1C1 = el;
                    k2.Style = "Percent";
                    if (r == row)
                    {
                        if (bPodpis && r > 1)
                        {
                            sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.KoefVarForecast;
                        }
                        else
                        {
                            k2.AddComment();
                            k2.Comment.Text(Properties.Resources.KoefVarForecast);
                        }
                    }
                    LastColumnBZOpisanie++;
                    n--;

                    // Same XYZ classification, applied to the forecast coefficient just written.
                    string el2 = string.Format("=IF(RC[-1]<=" + xxx + "/100,\"XX\",IF(RC[-1]<=" + x + "/100,\"X\",IF(RC[-1]<=" + y + "/100,\"Y\",IF(RC[-1]<=" + z + "/100,\"Z\",\"ZZ\"))))");
                    Range k3 = sheet.Cells[r, LastColumnBZOpisanie];
                    k3.FormulaR1C1 = el2;
                    if (r == row)
                    {
                        if (bPodpis && r > 1)
                        {
                            sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.XYZForecast;
                        }
                        else
                        {
                            k3.AddComment();
                            k3.Comment.Text(Properties.Resources.XYZForecast);
                        }
                    }
                    LastColumnBZOpisanie++;
                    n--;

                }
                if (Properties.Settings.Default.cBXYZfactforecast)
                {
                    // Spans data and forecast together. The left end resolves to
                    // LastColumn+1-Data.Count and RC[n] to LastColumn+Fper; with 12 data points
                    // and Fper=3, that is 15 columns.
                    string el = string.Format("=STDEVPA(RC[-{0}]:RC[{1}])/(SUM(RC[-{0}]:RC[{1}])/COUNTIF(RC[-{0}]:RC[{1}],\">0\"))", Data.Count() + Fper1 - n - 1, n);
                    Range k2 = sheet.Cells[r, LastColumnBZOpisanie];
                    k2.FormulaR1C1 = el;
                    k2.Style = "Percent";
                    if (r == row)
                    {
                        if (bPodpis && r > 1)
                        {
                            sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.KoefVarForecast;
                        }
                        else
                        {
                            k2.AddComment();
                            k2.Comment.Text(Properties.Resources.KoefVarForecast);
                        }
                    }
                    LastColumnBZOpisanie++;
                    n--;

                    // Classifies the combined coefficient in the column to its left, using the
                    // same thresholds as above.
                    string el2 = string.Format("=IF(RC[-1]<=" + xxx + "/100,\"XX\",IF(RC[-1]<=" + x + "/100,\"X\",IF(RC[-1]<=" + y + "/100,\"Y\",IF(RC[-1]<=" + z + "/100,\"Z\",\"ZZ\"))))");
                    Range k3 = sheet.Cells[r, LastColumnBZOpisanie];
                    k3.FormulaR1C1 = el2;
                    if (r == row)
                    {
                        if (bPodpis && r > 1)
                        {
                            sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.XYZDataForecast;
                        }
                        else
                        {
                            k3.AddComment();
                            k3.Comment.Text(Properties.Resources.XYZDataForecast);
                        }
                    }
                    LastColumnBZOpisanie++;
                    n--;
                }
                // Advances past one column without writing to it, so every later column shifts one
                // to the right.
                if (Properties.Settings.Default.cBABCXYZfactforecast)
                {
                    LastColumnBZOpisanie++;
                    n--;
                }
            }
            // The outer if has no braces and governs only the inner if. The InXP2 column appears
            // only when settings.InXP is 0 and cbInXPtoList is set.
            if (settings.InXP == 0)
                if (isInXPtoList)
                {
                    sheet.Cells[r, LastColumnBZOpisanie] = InXP2;
                    Range h2 = sheet.Cells[r, LastColumnBZOpisanie];
                    if (r == row)
                    {
                        if (bPodpis && r > 1)
                        {
                            sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.StAvtoPeriod;
                        }
                        else
                        {
                            h2.AddComment();
                            h2.Comment.Text(Properties.Resources.StAvtoPeriod);
                        }
                    }
                    LastColumnBZOpisanie++;
                    n--;
                }

            // The last two optional columns hold caller-supplied text: the model name, then the
            // model formula. Both are written as plain cell values.
            if (settings.CB_BTOpis)
            {
                sheet.Cells[r, LastColumnBZOpisanie] = ModelName;
                Range h2 = sheet.Cells[r, LastColumnBZOpisanie];
                if (r == row)
                {
                    if (bPodpis && r > 1)
                    {
                        sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.StTochPod;
                    }
                    else
                    {
                        h2.AddComment();
                        h2.Comment.Text(Properties.Resources.StTochPod);
                    }
                }
                LastColumnBZOpisanie++;
                n--;
            }
            if (settings.cBFormulaTrend)
            {
                sheet.Cells[r, LastColumnBZOpisanie] = ModelFormula;
                Range h2 = sheet.Cells[r, LastColumnBZOpisanie];
                if (r == row)
                {
                    if (bPodpis && r > 1)
                    {
                        sheet.Cells[r - 1, LastColumnBZOpisanie] = Properties.Resources.ModelFormula;
                    }
                    else
                    {
                        h2.AddComment();
                        h2.Comment.Text(Properties.Resources.ModelFormula);
                    }
                }
                LastColumnBZOpisanie++;
                n--;
            }
        }
    }
}
