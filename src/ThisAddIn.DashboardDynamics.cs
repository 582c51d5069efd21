/*
 * Adds a line chart with diamond markers to the active worksheet and fills it with series read
 * from row 2, where the data sits as back-to-back blocks of InXP columns starting at column E. The
 * length dlinna is split into whole blocks and a remainder. At most five whole blocks are drawn as
 * gray series that get darker and thicker toward the newest one. One or two blue series then come
 * from the blocks right after them. Each address is built in R1C1 form from a running start column
 * and converted to A1 for Range, so that start column is the only state carried between steps, and
 * the order in which series are added decides which columns each one reads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using OfficeTools = Microsoft.Office.Tools;
using LogicNP.CryptoLicensing;
using System.Security;
using Office = Microsoft.Office.Core;
namespace F4_PRO
{
    public partial class ThisAddIn
    {
        /// <summary>
        /// dlinna is the total length to split and InXP is the number of columns per block. InXP
        /// must be nonzero, because the long division by it below throws on zero. Nothing is
        /// returned; the new chart stays on the sheet.
        /// </summary>
        private void GrafikDinamikaForecast(long dlinna, int InXP)
        {
            // The chart and every source range come from whatever sheet is active at call time, so
            // the caller has to activate the target worksheet first.
            Excel.Worksheet ws = Application.ActiveSheet;
            Excel.ChartObjects chartObjects = (Excel.ChartObjects)ws.ChartObjects(Type.Missing);
            // Position and size are fixed in points: left 49, top 207, width 450, height 193. Each
            // call adds a new chart at that spot and does not reuse one that is already there.
            Excel.ChartObject chartObject = chartObjects.Add(49, 207, 450, 193);
            Excel.Chart graphic = chartObject.Chart;
            // Count of whole blocks. dlinna / InXP is already integer division on long, so Floor
            // changes nothing; for example, dlinna 30 and InXP 12 give 2. Convert.ToInt32 throws
            // if the quotient is outside int range.
            int nCoef = Convert.ToInt32(Math.Floor(Convert.ToDouble(dlinna / InXP)));
            // Columns left over after the whole blocks. In the example this is 30 − 2·12 = 6. Any
            // nonzero remainder adds an extra blue series after the switch.
            long Ostatok = dlinna - nCoef * InXP;
            string SumForForecast;
            // Column 5 (E) is the first data column in row 2. Every range is measured from here,
            // and the start moves forward by InXP after each series.
            int startCol = 5;
            // Line-with-markers type is set before any series exist, so each NewSeries below
            // inherits it.
            graphic.ChartType = Excel.XlChartType.xlLineMarkers;
            Excel.SeriesCollection allSeries = (Excel.SeriesCollection)graphic.SeriesCollection(Type.Missing);
            // Offset from a block's first column to its last, so each range covers exactly InXP
            // columns. For InXP 12, a block starting at column 5 ends at column 16.
            int nSeria = InXP - 1;
            // Counts of zero and one both go to case 1, so one gray block is drawn even when
            // dlinna is smaller than InXP. Counts above four go to the default branch, which draws
            // only five blocks.
            switch (nCoef <= 1 ? 1 : nCoef)
            {
                // One whole block: a single series starting at E2, drawn in the darkest gray (50)
                // with weight 1.
                case 1:
                    SumForForecast = "R2C" + startCol + ":R2C" + (startCol + nSeria);
                    // "R2C5:R2C16" is R1C1 text. It is converted to an absolute A1 address such as
                    // $E$2:$P$2 because the Range indexer here is given A1 text.
                    SumForForecast = Application.ConvertFormula(SumForForecast, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                    Excel.Series gr1 = allSeries.NewSeries();
                    gr1.Values = ws.Range[SumForForecast, Type.Missing];
                    // Series names join two resource strings. The suffix moves from Per1 to Per5
                    // with the block's position inside each case, so the first block drawn is
                    // always named with Per1.
                    gr1.Name = F4_PRO.Properties.Resources.Data + F4_PRO.Properties.Resources.Per1;
                    gr1.Smooth = true;
                    
                    gr1.Format.Line.Weight = 1F;
                    // ColorTranslator.ToOle returns the BGR-ordered integer that Office RGB
                    // properties expect. The line color is set here, and the Fill color on the
                    // next lines paints the diamond markers.
                    gr1.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(50, 50, 50));
                    gr1.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
                    gr1.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(50, 50, 50));
                    break;
                // Two whole blocks. The older one is light gray (200) with weight 1, and the newer
                // one is darker (178) with weight 1.2. With InXP 12 they read E2:P2 and Q2:AB2.
                case 2:
                    SumForForecast = "R2C" + startCol + ":R2C" + (startCol + nSeria);
                    SumForForecast = Application.ConvertFormula(SumForForecast, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                    Excel.Series gr2 = allSeries.NewSeries();
                    gr2.Values = ws.Range[SumForForecast, Type.Missing];
                    gr2.Name = F4_PRO.Properties.Resources.Data + F4_PRO.Properties.Resources.Per1;
                    gr2.Smooth = true;
                    
                    gr2.Format.Line.Weight = 1F;
                    // Steps to the next block by moving past the last column (nSeria) plus one,
                    // which is the same as adding InXP. For InXP 12 this moves the start from 5 to
                    // 17.
                    startCol = startCol + nSeria + 1;
                    SumForForecast = "R2C" + startCol + ":R2C" + (startCol + nSeria);
                    SumForForecast = Application.ConvertFormula(SumForForecast, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                    Excel.Series gr3 = allSeries.NewSeries();
                    gr3.Values = ws.Range[SumForForecast, Type.Missing];
                    gr3.Name = F4_PRO.Properties.Resources.Data + F4_PRO.Properties.Resources.Per2;
                    gr3.Smooth = true;
                    
                    gr3.Format.Line.Weight = 1.2F;
                    // Colors are assigned only after both series exist. The newer block always
                    // gets the darker shade so it stands out from the older one.
                    gr3.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(178, 178, 178));
                    gr2.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(200, 200, 200));
                    gr3.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(178, 178, 178));
                    gr2.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(200, 200, 200));
                    gr2.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
                    gr3.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
                    break;
                // Three whole blocks read from columns 5, 5+InXP and 5+2·InXP. From oldest to
                // newest the shades are 200, 178 and 125 and the weights are 1, 1.2 and 1.5.
                case 3:
                    SumForForecast = "R2C" + startCol + ":R2C" + (startCol + nSeria);
                    SumForForecast = Application.ConvertFormula(SumForForecast, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                    Excel.Series gr4 = allSeries.NewSeries();
                    gr4.Values = ws.Range[SumForForecast, Type.Missing];
                    gr4.Name = F4_PRO.Properties.Resources.Data + F4_PRO.Properties.Resources.Per1;
                    gr4.Smooth = true;
                    
                    gr4.Format.Line.Weight = 1F;
                    startCol = startCol + nSeria + 1;
                    SumForForecast = "R2C" + startCol + ":R2C" + (startCol + nSeria);
                    SumForForecast = Application.ConvertFormula(SumForForecast, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                    Excel.Series gr5 = allSeries.NewSeries();
                    gr5.Values = ws.Range[SumForForecast, Type.Missing];
                    gr5.Name = F4_PRO.Properties.Resources.Data + F4_PRO.Properties.Resources.Per2;
                    gr5.Smooth = true;
                    
                    gr5.Format.Line.Weight = 1.2F;
                    startCol = startCol + nSeria + 1;
                    SumForForecast = "R2C" + startCol + ":R2C" + (startCol + nSeria);
                    SumForForecast = Application.ConvertFormula(SumForForecast, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                    Excel.Series gr6 = allSeries.NewSeries();
                    gr6.Values = ws.Range[SumForForecast, Type.Missing];
                    gr6.Name = F4_PRO.Properties.Resources.Data + F4_PRO.Properties.Resources.Per3;
                    gr6.Smooth = true;
                    
                    gr6.Format.Line.Weight = 1.5F;
                    gr6.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(125, 125, 125));
                    gr5.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(178, 178, 178));
                    gr4.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(200, 200, 200));
                    gr6.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(125, 125, 125));
                    gr5.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(178, 178, 178));
                    gr4.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(200, 200, 200));
                    gr4.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
                    gr5.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
                    gr6.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
                    break;
                // Four whole blocks follow the same pattern, extended with a 95 gray and weight
                // 1.7 for the newest one.
                case 4:
                    SumForForecast = "R2C" + startCol + ":R2C" + (startCol + nSeria);
                    SumForForecast = Application.ConvertFormula(SumForForecast, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                    Excel.Series gr7 = allSeries.NewSeries();
                    gr7.Values = ws.Range[SumForForecast, Type.Missing];
                    gr7.Name = F4_PRO.Properties.Resources.Data + F4_PRO.Properties.Resources.Per1;
                    gr7.Smooth = true;
                    
                    gr7.Format.Line.Weight = 1F;
                    startCol = startCol + nSeria + 1;
                    SumForForecast = "R2C" + startCol + ":R2C" + (startCol + nSeria);
                    SumForForecast = Application.ConvertFormula(SumForForecast, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                    Excel.Series gr8 = allSeries.NewSeries();
                    gr8.Values = ws.Range[SumForForecast, Type.Missing];
                    gr8.Name = F4_PRO.Properties.Resources.Data + F4_PRO.Properties.Resources.Per2;
                    gr8.Smooth = true;
                    
                    gr8.Format.Line.Weight = 1.2F;
                    startCol = startCol + nSeria + 1;
                    SumForForecast = "R2C" + startCol + ":R2C" + (startCol + nSeria);
                    SumForForecast = Application.ConvertFormula(SumForForecast, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                    Excel.Series gr9 = allSeries.NewSeries();
                    gr9.Values = ws.Range[SumForForecast, Type.Missing];
                    gr9.Name = F4_PRO.Properties.Resources.Data + F4_PRO.Properties.Resources.Per3;
                    gr9.Smooth = true;
                    
                    gr9.Format.Line.Weight = 1.5F;
                    startCol = startCol + nSeria + 1;
                    SumForForecast = "R2C" + startCol + ":R2C" + (startCol + nSeria);
                    SumForForecast = Application.ConvertFormula(SumForForecast, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                    Excel.Series gr10 = allSeries.NewSeries();
                    gr10.Values = ws.Range[SumForForecast, Type.Missing];
                    gr10.Name = F4_PRO.Properties.Resources.Data + F4_PRO.Properties.Resources.Per4;
                    gr10.Smooth = true;
                    
                    gr10.Format.Line.Weight = 1.7F;
                    gr10.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(95, 95, 95));
                    gr9.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(125, 125, 125));
                    gr8.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(178, 178, 178));
                    gr7.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(200, 200, 200));
                    gr10.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(95, 95, 95));
                    gr9.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(125, 125, 125));
                    gr8.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(178, 178, 178));
                    gr7.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(200, 200, 200));
                    gr7.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
                    gr8.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
                    gr9.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
                    gr10.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
                    break;
                // Five or more whole blocks. Only the last five are drawn, shaded from 200 down to
                // 50, with weights growing to 1.8 on the newest.
                default:
                    // Skips the older blocks so that the five drawn end at the last whole block.
                    // For nCoef 7 and InXP 12 the start becomes 5 + 2·12 = 29, giving blocks at
                    // columns 29, 41, 53, 65 and 77, which are the third through seventh blocks.
                    // For nCoef 5 nothing is skipped.
                    startCol = startCol + (nCoef - 5) * InXP;
                    SumForForecast = "R2C" + startCol + ":R2C" + (startCol + nSeria);
                    SumForForecast = Application.ConvertFormula(SumForForecast, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                    Excel.Series gr11 = allSeries.NewSeries();
                    gr11.Values = ws.Range[SumForForecast, Type.Missing];
                    gr11.Name = F4_PRO.Properties.Resources.Data + F4_PRO.Properties.Resources.Per1;
                    gr11.Smooth = true;
                    
                    gr11.Border.Weight = 1;
                    startCol = startCol + nSeria + 1;
                    SumForForecast = "R2C" + startCol + ":R2C" + (startCol + nSeria);
                    SumForForecast = Application.ConvertFormula(SumForForecast, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                    Excel.Series gr12 = allSeries.NewSeries();
                    gr12.Values = ws.Range[SumForForecast, Type.Missing];
                    gr12.Name = F4_PRO.Properties.Resources.Data + F4_PRO.Properties.Resources.Per2;
                    gr12.Smooth = true;
                    
                    gr12.Format.Line.Weight = 1.2F;
                    startCol = startCol + nSeria + 1;
                    SumForForecast = "R2C" + startCol + ":R2C" + (startCol + nSeria);
                    SumForForecast = Application.ConvertFormula(SumForForecast, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                    Excel.Series gr13 = allSeries.NewSeries();
                    gr13.Values = ws.Range[SumForForecast, Type.Missing];
                    gr13.Name = F4_PRO.Properties.Resources.Data + F4_PRO.Properties.Resources.Per3;
                    gr13.Smooth = true;
                    
                    gr13.Format.Line.Weight = 1.4F;
                    startCol = startCol + nSeria + 1;
                    SumForForecast = "R2C" + startCol + ":R2C" + (startCol + nSeria);
                    SumForForecast = Application.ConvertFormula(SumForForecast, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                    Excel.Series gr14 = allSeries.NewSeries();
                    gr14.Values = ws.Range[SumForForecast, Type.Missing];
                    gr14.Name = F4_PRO.Properties.Resources.Data + F4_PRO.Properties.Resources.Per4;
                    gr14.Smooth = true;
                    
                    gr14.Format.Line.Weight = 1.5F;
                    startCol = startCol + nSeria + 1;
                    SumForForecast = "R2C" + startCol + ":R2C" + (startCol + nSeria);
                    SumForForecast = Application.ConvertFormula(SumForForecast, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                    Excel.Series gr15 = allSeries.NewSeries();
                    gr15.Values = ws.Range[SumForForecast, Type.Missing];
                    gr15.Name = F4_PRO.Properties.Resources.Data + F4_PRO.Properties.Resources.Per5;
                    gr15.Smooth = true;
                    
                    gr15.Format.Line.Weight = 1.8F;
                    gr15.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(50, 50, 50));
                    gr14.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(95, 95, 95));
                    gr13.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(125, 125, 125));
                    gr12.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(178, 178, 178));
                    gr11.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(200, 200, 200));
                    gr15.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(50, 50, 50));
                    gr14.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(95, 95, 95));
                    gr13.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(125, 125, 125));
                    gr12.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(178, 178, 178));
                    gr11.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(200, 200, 200));
                    gr11.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
                    gr12.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
                    gr13.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
                    gr14.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
                    gr15.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
                    break;
            }
            // After every case, startCol still points at the first column of the last gray block
            // drawn. This line moves it to the block right after the whole blocks. In the
            // two-block example it goes from 17 to 29 (AC), and in the seven-block example from 77
            // to 89.
            startCol = startCol + nSeria + 1;
            // When there is a remainder, two blue series are added: one from the next block and
            // one from the block after it. Without a remainder only one blue series is added. Each
            // blue series still spans a full InXP columns, whatever the size of the remainder.
            if (Ostatok > 0)
            {
                // Remainder case with dlinna 30 and InXP 12: this range is columns 29 to 40,
                // giving $AC$2:$AN$2.
                SumForForecast = "R2C" + startCol + ":R2C" + (startCol + nSeria);
                SumForForecast = Application.ConvertFormula(SumForForecast, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                Excel.Series grSuma = allSeries.NewSeries();
                grSuma.Values = ws.Range[SumForForecast, Type.Missing];
                // This series joins Data with StForSes, while the series after it uses StForSes
                // alone, so the two blue entries show under different legend names. Both use
                // weight 2.25, the thickest on the chart.
                grSuma.Name = F4_PRO.Properties.Resources.Data + F4_PRO.Properties.Resources.StForSes;
                grSuma.Smooth = true;
                grSuma.Format.Line.Weight = 2.25F;
                grSuma.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
                grSuma.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0, 0, 255));
                grSuma.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0, 0, 255));
                // The second blue series starts one block later. In the example it goes from 29 to
                // 41 and reads $AO$2:$AZ$2.
                startCol = startCol + nSeria + 1;
                SumForForecast = "R2C" + startCol + ":R2C" + (startCol + nSeria);
                SumForForecast = Application.ConvertFormula(SumForForecast, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                Excel.Series grMainForecast = allSeries.NewSeries();
                grMainForecast.Values = ws.Range[SumForForecast, Type.Missing];
                // The name is StForSes alone, the same name the no-remainder branch gives its only
                // blue series.
                grMainForecast.Name = F4_PRO.Properties.Resources.StForSes;
                grMainForecast.Smooth = true;
                grMainForecast.Format.Line.Weight = 2.25F;
                grMainForecast.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
                grMainForecast.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0, 0, 255));
                grMainForecast.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0, 0, 255));
            }
            else
            {
                // No remainder: the single blue series reads the block straight after the whole
                // blocks. For example, dlinna 24 and InXP 12 give gray blocks at 5 and 17 and a
                // blue series at 29 to 40 ($AC$2:$AN$2).
                SumForForecast = "R2C" + startCol + ":R2C" + (startCol + nSeria);
                SumForForecast = Application.ConvertFormula(SumForForecast, Excel.XlReferenceStyle.xlR1C1, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                Excel.Series grMainForecast = allSeries.NewSeries();
                grMainForecast.Values = ws.Range[SumForForecast, Type.Missing];
                grMainForecast.Name = F4_PRO.Properties.Resources.StForSes;
                grMainForecast.Smooth = true;
                grMainForecast.Format.Line.Weight = 2.25F;
                grMainForecast.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
                grMainForecast.Format.Line.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0, 0, 255));
                grMainForecast.Format.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0, 0, 255));
            }
            // Fetches the primary value axis. Only its tick-label font is changed, to 8 points,
            // and the scale is left to Excel.
            Excel.Axis axis = graphic.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);
            
            axis.TickLabels.Font.Size = 8;
            // False makes the chart also plot cells in hidden rows and columns, so hiding the
            // source blocks on the sheet does not empty the series.
            graphic.PlotVisibleOnly = false;
        }
    }
}
