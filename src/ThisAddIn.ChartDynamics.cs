/*
 * Builds a line-with-markers chart on the active worksheet from the first model in the list,
 * cutting its history into consecutive periods of InXP points so each period becomes its own
 * series and the periods can be compared point by point. Historical and forecast values are joined
 * into one list, and a running offset, counter, walks through that list one period at a time. Up
 * to five of the latest complete periods are drawn in grays that darken and thicken toward the
 * newest. Whatever follows them, including the forecast, is drawn in blue at a heavier weight.
 * Only the first entry of ModelData is read.
 */
using Microsoft.Office.Tools.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools;
using Office = Microsoft.Office.Core;
using System;
using System.Collections.Generic;

using System.Linq;
using LogicNP.CryptoLicensing;

using System.Windows.Forms;

namespace F4_PRO
{
    public sealed partial class ThisAddIn
    {
        /// <summary>
        /// The range checks further down treat dlinna + lengthForecast - 1 as the last index of the
        /// combined list, so dlinna is expected to equal the number of historical values in
        /// ModelData[0].Data.
        /// </summary>
        private void ChartDataForecastDinamika(List<ModelsData> ModelData,long dlinna, int InXP)
        {
            // The chart always goes onto whichever sheet is active at the moment of the call.
            Excel.Worksheet sheet =  Application.ActiveSheet;
            Excel.ChartObjects ChObj = (Excel.ChartObjects)sheet.ChartObjects();
          // Left 30, top 90, width 530 and height 310, in points; every call adds a new chart
          // object instead of reusing an existing one.
          Excel.ChartObject ChObject = ChObj.Add(30, 90, 530, 310);
          Excel.Chart Ch = ChObject.Chart;
          Ch.ChartType = Excel.XlChartType.xlLineMarkers;

          // Type.Missing asks for the whole collection rather than a single series, and each
          // NewSeries call below appends to it.
          Excel.SeriesCollection seriesCollection = (Excel.SeriesCollection)Ch.SeriesCollection(Type.Missing);

          // History comes first and forecast after, so one offset addresses both; a period that
          // straddles the boundary mixes the last actual values with the first forecast ones.
          List<double> chardata = ModelData[0].Data.Concat(ModelData[0].Forecast).ToList();
          int lengthForecast = ModelData[0].Forecast.Count;
          // A zero argument means the period length stored on the model is used; if that is also
          // zero, the long division on the next line throws DivideByZeroException.
          if (InXP == 0) InXP = ModelData[0].InXP;
          // dlinna / InXP is integer division on long, so this is the count of complete periods in
          // history; for example 30 points with InXP 12 gives 2.
          int countKol = Convert.ToInt32(Math.Floor(Convert.ToDouble(dlinna / InXP)));
          // Values left after the last complete period, 30 - 2 * 12 = 6 in that example; a nonzero
          // value decides further down how the first blue period is split and named.
          long remainder = dlinna - countKol * InXP;
          // Start index of the next period to draw, advanced by InXP after each series.
          int counter = 0;

          // With zero or one complete period, only the first InXP values are drawn, so the
          // combined list must hold at least InXP values or GetRange throws ArgumentException.
          if (countKol <= 1)
          {
              Excel.Series series1 = seriesCollection.NewSeries();

              series1.Values = chardata.GetRange(0, InXP).ToArray();
              series1.Name = Properties.Resources.Data + Properties.Resources.Per1;
              series1.Smooth = true;
              series1.Format.Line.Weight = 1f;
              // A lone period gets the darkest gray, the same shade the newest period gets when
              // five are shown.
              series1.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(50, 50, 50));
              series1.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
              series1.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(50, 50, 50));
          }
          else if (countKol == 2)
          {
              Excel.Series series1 = seriesCollection.NewSeries();

              series1.Values = chardata.GetRange(0, InXP).ToArray();
              series1.Name = Properties.Resources.Data +Properties.Resources.Per1;
              series1.Smooth = true;
              series1.Format.Line.Weight = 1f;

              // Moves counter from the first period to the second, index InXP.
              counter += InXP;
              Excel.Series series2 = seriesCollection.NewSeries();

              series2.Values = chardata.GetRange(counter, InXP).ToArray();
              series2.Name = Properties.Resources.Data + Properties.Resources.Per2;
              series2.Smooth = true;
              series2.Format.Line.Weight = 1.2f;
              series2.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(178, 178, 178));
              // Colors are applied once both series exist: the older period is lighter (200) and
              // the newer darker (178), a pattern the following branches extend with more shades.
              series1.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(200, 200, 200));

              series2.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(178, 178, 178));
              series1.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(200, 200, 200));

              series1.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
              series2.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
          }
          else if (countKol == 3)
          {
              // Three periods, with line weights 1, 1.2 and 1.5 and grays 200, 178 and 125 from
              // oldest to newest.
              Excel.Series series1 = seriesCollection.NewSeries();

              series1.Values = chardata.GetRange(0, InXP).ToArray();
              series1.Name = Properties.Resources.Data + Properties.Resources.Per1;
              series1.Smooth = true;
              series1.Format.Line.Weight = 1f;

              counter += InXP;
              Excel.Series series2 = seriesCollection.NewSeries();

              series2.Values = chardata.GetRange(counter, InXP).ToArray();
              series2.Name = Properties.Resources.Data + Properties.Resources.Per2;
              series2.Smooth = true;
              series2.Format.Line.Weight = 1.2f;
              counter += InXP;
              Excel.Series series3 = seriesCollection.NewSeries();

              series3.Values = chardata.GetRange(counter, InXP).ToArray();
              series3.Name = Properties.Resources.Data + Properties.Resources.Per3;
              series3.Smooth = true;
              series3.Format.Line.Weight = 1.5f;
              series3.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(125, 125, 125));
              series2.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(178, 178, 178));
              series1.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(200, 200, 200));

              series3.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(125, 125, 125));
              series2.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(178, 178, 178));
              series1.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(200, 200, 200));

              series1.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
              series2.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
              series3.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
          }
          else if (countKol == 4)
          {
              // Four periods add a fourth series at weight 1.7 and gray 95, keeping the shades of
              // the three-period case for the older ones.
              Excel.Series series1 = seriesCollection.NewSeries();

              series1.Values = chardata.GetRange(0, InXP).ToArray();
              series1.Name = Properties.Resources.Data + Properties.Resources.Per1;
              series1.Smooth = true;
              series1.Format.Line.Weight = 1f;

              counter += InXP;
              Excel.Series series2 = seriesCollection.NewSeries();

              series2.Values = chardata.GetRange(counter, InXP).ToArray();
              series2.Name = Properties.Resources.Data + Properties.Resources.Per2;
              series2.Smooth = true;
              series2.Format.Line.Weight = 1.2f;
              counter += InXP;
              Excel.Series series3 = seriesCollection.NewSeries();

              series3.Values = chardata.GetRange(counter, InXP).ToArray();
              series3.Name = Properties.Resources.Data + Properties.Resources.Per3;
              series3.Smooth = true;
              series3.Format.Line.Weight = 1.5f;
              counter += InXP;
              Excel.Series series4 = seriesCollection.NewSeries();

              series4.Values = chardata.GetRange(counter, InXP).ToArray();
              series4.Name = Properties.Resources.Data + Properties.Resources.Per4;
              series4.Smooth = true;
              series4.Format.Line.Weight = 1.7f;
              series4.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(95, 95, 95));
              series3.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(125, 125, 125));
              series2.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(178, 178, 178));
              series1.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(200, 200, 200));

              series4.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(95, 95, 95));
              series3.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(125, 125, 125));
              series2.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(178, 178, 178));
              series1.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(200, 200, 200));

              series1.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
              series2.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
              series3.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
              series4.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
          }
          else
          {
              // Five or more complete periods: only the last five are drawn, and earlier periods
              // are left out of the chart.
              Excel.Series series1 = seriesCollection.NewSeries();

              // Start of the fifth-to-last complete period; with countKol 7 and InXP 12 this is
              // 24, so the five series cover indices 24 to 83.
              counter = (countKol - 5) * InXP;
              series1.Values = chardata.GetRange(counter, InXP).ToArray();
              series1.Name = Properties.Resources.Data + Properties.Resources.Per1;
              series1.Smooth = true;
              series1.Format.Line.Weight = 1f;

              counter += InXP;
              Excel.Series series2 = seriesCollection.NewSeries();

              series2.Values = chardata.GetRange(counter, InXP).ToArray();
              series2.Name = Properties.Resources.Data + Properties.Resources.Per2;
              series2.Smooth = true;
              series2.Format.Line.Weight = 1.2f;
              counter += InXP;
              Excel.Series series3 = seriesCollection.NewSeries();

              series3.Values = chardata.GetRange(counter, InXP).ToArray();
              series3.Name = Properties.Resources.Data + Properties.Resources.Per3;
              series3.Smooth = true;
              series3.Format.Line.Weight = 1.4f;
              counter += InXP;
              Excel.Series series4 = seriesCollection.NewSeries();

              series4.Values = chardata.GetRange(counter, InXP).ToArray();
              series4.Name = Properties.Resources.Data + Properties.Resources.Per4;
              series4.Smooth = true;
              series4.Format.Line.Weight = 1.5f;
              counter += InXP;
              Excel.Series series5 = seriesCollection.NewSeries();

              series5.Values = chardata.GetRange(counter, InXP).ToArray();
              series5.Name = Properties.Resources.Data + Properties.Resources.Per5;
              series5.Smooth = true;
              series5.Format.Line.Weight = 1.8f;
              // The newest period shown is darkest (50) and thickest (1.8); the oldest is lightest
              // (200) and thinnest (1).
              series5.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(50, 50, 50));
              series4.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(95, 95, 95));
              series3.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(125, 125, 125));
              series2.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(178, 178, 178));
              series1.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(200, 200, 200));

              series5.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(50, 50, 50));
              series4.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(95, 95, 95));
              series3.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(125, 125, 125));
              series2.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(178, 178, 178));
              series1.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(200, 200, 200));

              series1.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
              series2.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
              series3.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
              series4.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
              series5.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
          }

          // counter now points just past the last drawn period: countKol * InXP in every branch,
          // except countKol 0, where it is InXP because the first period is drawn anyway.
          counter += InXP;
          // True when more than InXP values remain from counter onward; with dlinna 30, InXP 12
          // and 12 forecast values, counter is 24 and 41 >= 36 holds.
          if (dlinna + lengthForecast - 1 >= counter + InXP)
          {
              // A nonzero remainder means the next period starts inside history and runs into the
              // forecast, so it is drawn as its own series and the rest follows as a second one.
              if (remainder > 0)
              {
                  // In the example this covers indices 24 to 35: the six remaining actual values
                  // and the first six forecast values, hence the name that includes the data
                  // label.
                  Excel.Series series1 = seriesCollection.NewSeries();

                  series1.Values = chardata.GetRange(counter, InXP).ToArray();
                  series1.Name = Properties.Resources.Data + Properties.Resources.StForSes;
                  series1.Smooth = true;
                  series1.Format.Line.Weight = 2.25f;
                  series1.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;

                  series1.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(0, 0, 255));
                  series1.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(0, 0, 255));

                  // Step past the mixed period, to index 36 in the example.
                  counter += InXP;
                  // Same last-index test, now against the advanced counter; in the example 41 >=
                  // 36, so the remaining forecast values are drawn.
                  if (dlinna + lengthForecast - 1 >= counter)
                  {
                      Excel.Series series2 = seriesCollection.NewSeries();
                      // Everything left in the combined list, capped at one period; in the example
                      // 42 - 36 = 6 values, indices 36 to 41.
                      int lastCount = chardata.Count() - counter;
                      if (lastCount > InXP) lastCount = InXP;
                      series2.Values = chardata.GetRange(counter, lastCount).ToArray();
                      series2.Name =  Properties.Resources.StForSes;
                      series2.Smooth = true;
                      series2.Format.Line.Weight = 2.25f;
                      series2.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;

                      series2.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(0, 0, 255));
                      series2.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(0, 0, 255));
                  }
                  else
                  {
                    // Reached when counter is beyond dlinna + lengthForecast - 1; this series
                    // reads lengthForecast values starting at counter.
                    Excel.Series series2 = seriesCollection.NewSeries();

                    series2.Values = chardata.GetRange(counter, lengthForecast).ToArray();
                    series2.Name = Properties.Resources.StForSes;
                    series2.Smooth = true;
                    series2.Format.Line.Weight = 2.25f;
                    series2.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;

                    series2.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(0, 0, 255));
                    series2.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(0, 0, 255));
                  }
              }
              else
              {
                // With no remainder and at least one complete period, history ends exactly on a
                // period boundary, so counter equals dlinna and this series holds the first InXP
                // forecast values.
                Excel.Series series1 = seriesCollection.NewSeries();

                series1.Values = chardata.GetRange(counter, InXP).ToArray();
                series1.Name = Properties.Resources.StForSes;
                series1.Smooth = true;
                series1.Format.Line.Weight = 2.25f;
                series1.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;

                series1.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(0, 0, 255));
                series1.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(0, 0, 255));
            }
          }
          else
          {
            // At most InXP values remain, so everything from counter to the end of the combined
            // list becomes one blue series; with countKol 7, InXP 12 and 12 forecast values, 95 >=
            // 96 fails and indices 84 to 95 are drawn.
            Excel.Series series1 = seriesCollection.NewSeries();

            series1.Values = chardata.GetRange(counter, chardata.Count - counter).ToArray();
            series1.Name = Properties.Resources.StForSes;
            series1.Smooth = true;
            series1.Format.Line.Weight = 2.25f;
            series1.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;

            series1.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(0, 0, 255));
            series1.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(0, 0, 255));
          }
          // Setting PlotVisibleOnly to false makes the chart also plot data held in hidden rows
          // and columns.
          Ch.PlotVisibleOnly = false;
        }
    }
}
