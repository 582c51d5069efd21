/*
 * Builds Excel charts from values computed elsewhere in the add-in. BoxplotsRaschet takes each
 * data list with more than two values and computes fence levels from its quartile values. It
 * shades the cells in the given row that fall beyond those fences and draws a box plot from
 * scatter series. ChartDataForecast and ChartDataForecastBoarder read only the first model entry
 * and draw line charts in which fitted values run on into forecast or border values. Every chart
 * is inserted into the active sheet at the same left and top position, and no state is kept
 * between calls.
 */
using Microsoft.Office.Interop.Excel;
using System.Collections.Generic;
using System.Linq;

namespace F4_PRO
{
    public partial class ThisAddIn
    {
        /// <summary>
        /// For each list with more than two values, this adds one box-plot chart. It also recolours
        /// outlying cells in row `row`, where the list's values are taken to occupy the consecutive
        /// columns ending at LastColumn. Lists with two or fewer values are skipped entirely: no
        /// chart is drawn and no cells are coloured.
        /// </summary>
        private void BoxplotsRaschet(List<DataNew> DataLists, string StWBName, string StartSheet, long row, long column, long LastColumn)
        {
            FunctionsForecast dt = new FunctionsForecast();
            List<double> data_1 = new List<double>();//верхні викиди
            List<double> data_2 = new List<double>();//верхні екстремуми
            List<double> data_3 = new List<double>();//нижні викиди
            List<double> data_4 = new List<double>();//нижні екстремуми
            List<double> data_5 = new List<double>();//Бокси і вуса (X)
            List<double> data_6 = new List<double>();//Бокси і вуса
            List<double> data_7 = new List<double>();//точки (X)
            List<double> data_8 = new List<double>();//лінії (X)
            List<double> data_9 = new List<double>();//верхня межа 1.5
            List<double> data_10 = new List<double>();//верхня межа 3
            List<double> data_11 = new List<double>();//нижня межа 1.5
            List<double> data_12 = new List<double>();//нижня межа 3
            // Every qualifying list produces its own chart with the same position and size, and
            // each chart's cells are coloured in the same row.
            foreach (ThisAddIn.DataNew DataList in DataLists)
            {
                //Задаем данные для диаграммы
                if (DataList.Data.Count > 2)
                {
                    // The twelve lists are recreated for each data list, so one chart never
                    // carries points from a previous list.
                    data_1 = new List<double>();//верхні викиди
                    data_2 = new List<double>();//верхні екстремуми
                    data_3 = new List<double>();//нижні викиди
                    data_4 = new List<double>();//нижні екстремуми
                    data_5 = new List<double>();//Бокси і вуса (X)
                    data_6 = new List<double>();//Бокси і вуса
                    data_7 = new List<double>();//точки (X)
                    data_8 = new List<double>();//лінії (X)
                    data_9 = new List<double>();//верхня межа 1.5
                    data_10 = new List<double>();//верхня межа 3
                    data_11 = new List<double>();//нижня межа 1.5
                    data_12 = new List<double>();//нижня межа 3
                    // Each call receives its own new list from ToList(), not DataList.Data itself.
                    double median = dt.GetMedian(DataList.Data.ToList());//медіана
                    double FirstQuartlile = dt.FirstQuartile(DataList.Data.ToList());//перший квартиль
                    double ThirdQuartile = dt.thirdQuartile(DataList.Data.ToList());//третій квартиль
                    // Worked example: quartiles 10 and 20 give a range of 10. That makes
                    // innerFence 15 and outerFence 30, so the upper levels are 35 and 50 and the
                    // lower levels are -5 and -20.
                    double interquartileRange = ThirdQuartile - FirstQuartlile;//міжквартильний розмах
                    double innerFence = interquartileRange * 1.5;
                    double outerFence = interquartileRange * 3;
                    // Both whisker ends get the matching quartile and the 1.5×range distance. The
                    // results become the bottom and top ends of the whisker line in data_6.
                    double minWhisker = dt.MinQuartile(DataList.Data.ToList(), FirstQuartlile, innerFence);//мінімум
                    double maxWhisker = dt.MaxQuartile(DataList.Data.ToList(), ThirdQuartile, innerFence);
                    double upperInner = ThirdQuartile + innerFence;
                    double upperOuter = ThirdQuartile + outerFence;
                    double lowerInner = FirstQuartlile - innerFence;
                    double lowerOuter = FirstQuartlile - outerFence;
                    //заполнение масивов верхних ->>>
                    for (int le = 0; le < 3; le++)
                    {
                        data_9.Add(upperInner);
                        data_10.Add(upperOuter);
                    }
                    for (int le = 0; le < 3; le++)
                    {
                        data_11.Add(lowerInner);
                        data_12.Add(lowerOuter);
                    }

                    // The workbook and sheet are found by name and used only for colouring cells.
                    // The charts themselves are added to whatever sheet is active.
                    Worksheet sh = Application.Workbooks[StWBName].Worksheets[StartSheet];
                    // Sets the starting column so the last value lands in LastColumn; for example,
                    // LastColumn 20 with 5 values starts at column 16 and colours columns 16 to
                    // 20.
                    long l = LastColumn - DataList.Data.Count() + 1;//для закраски элементов
                    foreach (double value in DataList.Data)
                    {
                        // One x of 0.5 is added per value, so data_7 is at least as long as any
                        // outlier list and every outlier is plotted on the box's centre line.
                        data_7.Add(0.5);
                        // The four tests are mutually exclusive. With the example levels, 40 goes
                        // to data_1 (accent 5) and 60 to data_2 (accent 6). Likewise, -10 goes to
                        // data_3 and -25 to data_4. A value exactly equal to 35 or -5 is not
                        // flagged.
                        if (value > upperInner && value <= upperOuter)
                        {
                            data_1.Add(value);
                            Range objSheetPointsIn = sh.Cells[row, l];
                            objSheetPointsIn.Interior.ThemeColor = XlThemeColor.xlThemeColorAccent5;
                        }
                        if (value > upperOuter)
                        {
                            data_2.Add(value);
                            Range objSheetPointsIn = sh.Cells[row, l];
                            objSheetPointsIn.Interior.ThemeColor = XlThemeColor.xlThemeColorAccent6;
                        }
                        if (value < lowerInner && value >= lowerOuter)
                        {
                            data_3.Add(value);
                            Range objSheetPointsIn = sh.Cells[row, l];
                            objSheetPointsIn.Interior.ThemeColor = XlThemeColor.xlThemeColorAccent5;
                        }
                        if (value < lowerOuter)
                        {
                            data_4.Add(value);
                            Range objSheetPointsIn = sh.Cells[row, l];
                            objSheetPointsIn.Interior.ThemeColor = XlThemeColor.xlThemeColorAccent6;
                        }
                        // Each time the column index is a multiple of 100, screen updating is
                        // toggled so Excel repaints during long rows. The setting is left as true
                        // afterwards.
                        if (l % 100 == 0)
                        {
                            Application.ScreenUpdating = true;
                            Application.ScreenUpdating = false;
                            Application.ScreenUpdating = true;
                        }
                        // The column advances for every value, flagged or not, so the column stays
                        // aligned with the value's position in the list.
                        l++;
                    }
                    // The 13 points form one continuous line path: the left box edge from the
                    // median down to Q1, then across to the centre. Next comes the lower whisker
                    // down and back, the bottom edge to 0.8, and the right edge up to Q3. The
                    // upper whisker goes out and back, the top edge returns to 0.2, the path drops
                    // to the median, and finally crosses the box along the median line.
                    data_5.Add(0.2);
                    data_6.Add(median);
                    data_5.Add(0.2);
                    data_6.Add(FirstQuartlile);
                    data_5.Add(0.5);
                    data_6.Add(FirstQuartlile);
                    data_5.Add(0.5);
                    data_6.Add(minWhisker);
                    data_5.Add(0.5);
                    data_6.Add(FirstQuartlile);
                    data_5.Add(0.8);
                    data_6.Add(FirstQuartlile);
                    data_5.Add(0.8);
                    data_6.Add(ThirdQuartile);
                    data_5.Add(0.5);
                    data_6.Add(ThirdQuartile);
                    data_5.Add(0.5);
                    data_6.Add(maxWhisker);
                    data_5.Add(0.5);
                    data_6.Add(ThirdQuartile);
                    data_5.Add(0.2);
                    data_6.Add(ThirdQuartile);
                    data_5.Add(0.2);
                    data_6.Add(median);
                    data_5.Add(0.8);
                    data_6.Add(median);
                    // These are the left edge, centre and right edge x positions of the box,
                    // shared by all four fence lines.
                    data_8.Add(0.2);
                    data_8.Add(0.5);
                    data_8.Add(0.8);
                    Worksheet ActiveSheet = Application.ActiveSheet;
                    ChartObjects chartObjects = ActiveSheet.ChartObjects();
                    // Position and size are given in points as left, top, width and height.
                    ChartObject chartObject = chartObjects.Add(5, 90, 350, 300);
                    Chart chart = chartObject.Chart;
                    // A scatter type is used so every point is placed by its numeric x value,
                    // which is what lets the box shape be drawn from coordinates.
                    chart.ChartType = XlChartType.xlXYScatterLinesNoMarkers;
                    chart.HasTitle = false;
                    // The legend is removed because the series are added without names.
                    chart.Legend.Delete();
                    SeriesCollection seriesCollection = chart.SeriesCollection();
                    // The box path series is added first, so it is always the first series on the
                    // chart.
                    if (!(data_6.Count == 0))
                    {
                        Series series1 = seriesCollection.NewSeries();
                        series1.ChartType = XlChartType.xlXYScatterLinesNoMarkers;
                        series1.XValues = data_5.ToArray();
                        series1.Values = data_6.ToArray();
                    }
                    // Outlier series are added only when their list has entries, so a chart has
                    // from five to nine series. All of them reuse the same x array of 0.5 values.
                    if (!(data_1.Count == 0))
                    {
                        Series series1 = seriesCollection.NewSeries();//добавляем ряд в диаграмму
                        series1.ChartType = XlChartType.xlXYScatter;
                        series1.XValues = data_7.ToArray();
                        series1.Values = data_1.ToArray();
                    }
                    if (!(data_2.Count == 0))
                    {
                        Series series2 = seriesCollection.NewSeries();
                        series2.ChartType = XlChartType.xlXYScatter;
                        series2.XValues = data_7.ToArray();
                        series2.Values = data_2.ToArray();
                    }
                    if (!(data_3.Count == 0))
                    {
                        Series series3 = seriesCollection.NewSeries();
                        series3.ChartType = XlChartType.xlXYScatter;
                        series3.XValues = data_7.ToArray();
                        series3.Values = data_3.ToArray();
                    }
                    if (!(data_4.Count == 0))
                    {
                        Series series4 = seriesCollection.NewSeries();
                        series4.ChartType = XlChartType.xlXYScatter;
                        series4.XValues = data_7.ToArray();
                        series4.Values = data_4.ToArray();
                    }


                    //лінію
                    if (!(data_9.Count == 0))
                    {
                        // Each fence level is drawn as a thin dashed horizontal line spanning x
                        // 0.2 to 0.8.
                        Series series5 = seriesCollection.NewSeries();
                        series5.ChartType = XlChartType.xlXYScatterLinesNoMarkers;
                        series5.XValues = data_8.ToArray();
                        series5.Values = data_9.ToArray();
                        series5.Format.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;//лінія с штрихами
                        series5.Format.Line.Weight = 1;
                    }
                    if (!(data_10.Count == 0))
                    {
                        Series series5 = seriesCollection.NewSeries();
                        series5.ChartType = XlChartType.xlXYScatterLinesNoMarkers;
                        series5.XValues = data_8.ToArray();
                        series5.Values = data_10.ToArray();
                        series5.Format.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;//лінія с штрихами
                        series5.Format.Line.Weight = 1;
                    }
                    if (!(data_11.Count == 0))
                    {
                        Series series5 = seriesCollection.NewSeries();
                        series5.ChartType = XlChartType.xlXYScatterLinesNoMarkers;
                        series5.XValues = data_8.ToArray();
                        series5.Values = data_11.ToArray();
                        series5.Format.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;//лінія с штрихами
                        series5.Format.Line.Weight = 1;
                    }
                    if (!(data_12.Count == 0))
                    {
                        Series series5 = seriesCollection.NewSeries();
                        series5.ChartType = XlChartType.xlXYScatterLinesNoMarkers;
                        series5.XValues = data_8.ToArray();
                        series5.Values = data_12.ToArray();
                        series5.Format.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;//лінія с штрихами
                        series5.Format.Line.Weight = 1;
                    }
                    // Major gridlines are removed from the value axis so they do not compete with
                    // the dashed fence lines.
                    var axis = chart.Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary);
                    axis.MajorGridlines.Delete();
                    // The x axis is deleted because the 0.2–0.8 positions only lay out the box and
                    // have no data meaning.
                    chart.Axes(XlAxisType.xlCategory, XlAxisGroup.xlPrimary).Delete();
                    // With this set to false, the chart also plots data from hidden rows and
                    // columns.
                    chart.PlotVisibleOnly = false;

                }
            }
        }

        /// <summary>
        /// Draws one line chart from the first model entry only. An empty list makes ModelData[0]
        /// throw before anything is drawn beyond the empty chart.
        /// </summary>
        private void ChartDataForecast(List<ThisAddIn.ModelsData> ModelData)
        {
            Worksheet ActiveSheet = Application.ActiveSheet;
            ChartObjects chartObjects = ActiveSheet.ChartObjects();
            ChartObject chartObject = chartObjects.Add(5, 90, 530, 200);
            Chart chart = chartObject.Chart;
            chart.ChartType = XlChartType.xlLineMarkers;
            SeriesCollection seriesCollection = chart.SeriesCollection();

            // Trend values are plotted against category positions 1, 2, 3 and so on, like every
            // series in this chart. It is drawn as a smoothed, dashed green line without markers.
            Series Trend = seriesCollection.NewSeries();
            Trend.Values = ModelData[0].Trend.ToArray();//Trend
            Trend.Name = Properties.Resources.Trend;
            Trend.Smooth = true;
            Trend.Format.Line.Weight = 1.5F;
            // ColorTranslator.ToOle converts the colour to the OLE value that the Excel RGB
            // property expects.
            Trend.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(51, 153, 51));
            Trend.MarkerStyle = XlMarkerStyle.xlMarkerStyleNone;
            Trend.Format.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;


            Series Data = seriesCollection.NewSeries();
            // The data series uses a black line with green-filled diamond markers, so the actual
            // points stand out from the smoothed lines.
            Data.Values = ModelData[0].CleanData.ToArray();
            Data.Name = Properties.Resources.Data;
            Data.Smooth = false;
            Data.Format.Line.Weight = 1.4F;
            Data.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(0, 0, 0));
            Data.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(0, 255, 0));
            Data.MarkerStyle = XlMarkerStyle.xlMarkerStyleDiamond;

            Series ModelForecast = seriesCollection.NewSeries();
            // The forecast follows directly after the model values. For example, 10 model values
            // plus 3 forecasts give 13 points, and positions 11 to 13 show the forecast.
            ModelForecast.Values = ModelData[0].Model.Concat(ModelData[0].Forecast).ToArray();
            ModelForecast.Name = Properties.Resources.ModelForecast;
            ModelForecast.Smooth = true;
            ModelForecast.Format.Line.Weight = 1.4F;
            ModelForecast.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(255, 0, 0));
            ModelForecast.MarkerStyle = XlMarkerStyle.xlMarkerStyleNone;
            ModelForecast.Format.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineSysDash;
            chart.PlotVisibleOnly = false;
        }

        /// <summary>
        /// Like ChartDataForecast, this reads only ModelData[0], but draws a wider chart. That
        /// chart carries upper and lower border lines, and the data series runs on into the
        /// forecast.
        /// </summary>
        private void ChartDataForecastBoarder(List<ThisAddIn.ModelsData> ModelData)
        {
            Worksheet ActiveSheet = Application.ActiveSheet;
            ChartObjects chartObjects = ActiveSheet.ChartObjects();
            ChartObject chartObject = chartObjects.Add(5, 90, 630, 210);
            Chart chart = chartObject.Chart;
            chart.ChartType = XlChartType.xlLineMarkers;
            SeriesCollection seriesCollection = chart.SeriesCollection();

            // Smooth is not set here, unlike in ChartDataForecast, so the trend line keeps the
            // chart type's default smoothing.
            Series Trend = seriesCollection.NewSeries();
            Trend.Values = ModelData[0].Trend.ToArray();//Trend
            Trend.Name = Properties.Resources.Trend;
            Trend.Format.Line.Weight = 1.5F;
            Trend.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(51, 153, 51));
            Trend.MarkerStyle = XlMarkerStyle.xlMarkerStyleNone;
            Trend.Format.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;


            Series TopBorder = seriesCollection.NewSeries();
            // Both border series start with the same Model values, so the blue and red lines
            // coincide over the fitted span. They separate only where the TopBorder and
            // BottomBorder values begin.
            TopBorder.Values = ModelData[0].Model.Concat(ModelData[0].TopBorder).ToArray();
            TopBorder.Name = Properties.Resources.StTop;
            TopBorder.Smooth = true;
            TopBorder.Format.Line.Weight = 1F;
            TopBorder.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(0, 0, 255));
            TopBorder.MarkerStyle = XlMarkerStyle.xlMarkerStyleNone;
            TopBorder.Format.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineSysDash;

            Series BottomBorder = seriesCollection.NewSeries();
            BottomBorder.Values = ModelData[0].Model.Concat(ModelData[0].BottomBorder).ToArray();
            BottomBorder.Name = Properties.Resources.StBot;
            BottomBorder.Smooth = true;
            BottomBorder.Format.Line.Weight = 1F;
            BottomBorder.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(255, 0, 0));
            BottomBorder.MarkerStyle = XlMarkerStyle.xlMarkerStyleNone;
            BottomBorder.Format.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineSysDash;

            Series DataForecast = seriesCollection.NewSeries();
            // The clean data runs straight into the forecast, so the black diamond series shows
            // observed points first and then the forecast points on the same line.
            DataForecast.Values = ModelData[0].CleanData.Concat(ModelData[0].Forecast).ToArray();
            DataForecast.Name = Properties.Resources.DataForecast;
            DataForecast.Smooth = false;
            DataForecast.Format.Line.Weight = 1.3F;
            DataForecast.Format.Line.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(0, 0, 0));
            DataForecast.Format.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(0, 255, 0));
            DataForecast.MarkerStyle = XlMarkerStyle.xlMarkerStyleDiamond;

            chart.PlotVisibleOnly = false;
        }
    }
}
