/*
 * Builds one LiveCharts CartesianChart on first load, puts it in ChartGrid and fills it with a
 * single spline or several named lines. The styling setters only store fields; the data setters
 * clear the shared SeriesCollection, set the first X axis labels and add LineSeries built from
 * those fields. Styling therefore must come before data, and data setters do nothing until the
 * chart exists. Y axis labels go through OnAxisYFormatAction, which shortens large values into
 * units of ten thousand with a "w" suffix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

using LiveCharts;
using LiveCharts.Wpf;

using Zenterix.Association.Model;

namespace Zenterix.Association.Layout.AssoDataLayout
{
    /// <summary>
    /// LiveChartWrapper.xaml 的交互逻辑
    /// </summary>
    public partial class LiveChartWrapper : UserControl
    {
        /// <summary>
        /// Remains null until UserControl_Loaded creates it; both data setters return early while
        /// it is null.
        /// </summary>
        private LiveCharts.Wpf.CartesianChart liveCharts;

        /// <summary>
        /// A single collection is made in the constructor and attached on load; later Clear and Add
        /// calls on it redraw the chart without reassigning Series.
        /// </summary>
        private SeriesCollection Series { get; set; }

        //线条颜色
        private Color lineColor = Color.FromRgb(0xff, 0x88, 0x00);

        //样条图渐变色
        private LinearGradientBrush linearFill;

        //图表名
        private String serieText = "";

        //浮层
        private UserControl DataToolTip = new CustomDataTip();

        //线条设置信息（当只有1条折线时，没有用）
        List<ChartLineSerieInfo> vLinesInfo = new List<ChartLineSerieInfo>();

        public LiveChartWrapper()
        {
            InitializeComponent();

            this.UseLayoutRounding = true;
            this.Series = new SeriesCollection();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Loaded can fire again if the control is re-added to the tree; this check keeps
                // the chart and its axes from being built twice.
                if(liveCharts == null)
                {
                    liveCharts = new LiveCharts.Wpf.CartesianChart();
                    liveCharts.Series = Series;

                    //添加到窗口中
                    this.ChartGrid.Children.Add(liveCharts);

                    //横轴
                    var axisX = new Axis();
                    axisX.Foreground = new SolidColorBrush(Color.FromRgb(0x99, 0x99, 0x99));
                    axisX.MinValue = 0;
                    axisX.FontSize = 12;
                    // Zero thickness hides the X axis separators, leaving only the dashed
                    // horizontal lines from the Y axis.
                    axisX.Separator.StrokeThickness = 0;
                    liveCharts.AxisX.Add(axisX);

                    //纵轴
                    var axisY = new Axis();
                    axisY.Foreground = new SolidColorBrush(Color.FromRgb(0x99, 0x99, 0x99));
                    axisY.MinValue = 0;
                    axisY.FontSize = 12;
                    // Each Y tick value passes through OnAxisYFormatAction to produce its label.
                    axisY.LabelFormatter = OnAxisYFormatAction;

                    //横线设置
                    axisY.Separator.StrokeDashArray = new DoubleCollection() { 10, 5 };
                    axisY.Separator.Stroke = new SolidColorBrush(Color.FromRgb(0xE6, 0xE9, 0xF0));
                    axisY.Separator.StrokeThickness = 1;

                    liveCharts.AxisY.Add(axisY);

                    //设置Tip
                    this.liveCharts.DataTooltip = this.DataToolTip;
                }
            }
            catch (Exception) { }
        }

        //纵轴样式设置
        private string OnAxisYFormatAction(double value)
        {
            try
            {
                // Worked example: 123456 gives chg 12 and wDot 3, so "12.3w"; 50000 gives 5 and 0,
                // so "5w".
                if (value >= 10000)
                {
                    long chg = (long)value / 10000;
                    // The remainder keeps only the part below ten thousand, and integer division
                    // by 1000 takes its first digit without rounding: 19999 yields "1.9w".
                    long wDot = (long)(value % 10000) / 1000;
                    if (wDot == 0)
                    {
                        return String.Format("{0}w", chg);
                    }
                    else
                    {
                        return String.Format("{0}.{1}w", chg, wDot);
                    }
                }
                else if (value < 1 && value != 0)
                {
                    // Any nonzero value below 1, negatives included, uses "N" with the culture's
                    // default decimals (0.5 shows as "0.50" with two), so small ticks don't all
                    // read 0.
                    return value.ToString("N");
                }
                else
                {
                    // Zero and values from 1 up to 9999 use "N0": rounded to a whole number with
                    // group separators, e.g. 2500 becomes "2,500" in en-US.
                    return value.ToString("N0");
                }
            }
            catch (Exception) { }
            // Reached only when formatting throws, leaving that tick unlabelled.
            return "";
        }

        //设置图表标题
        public void SetChartTitle(String xTitle, String yTitle)
        {
            try
            {
                if (AxisXTitle != null)
                {
                    AxisXTitle.Text = xTitle;
                }

                if (AxisYTitle != null)
                {
                    AxisYTitle.Text = yTitle;
                }
            }
            catch (Exception) { }
        }

        //设置多线条的线条集
        public void SetLinesInfo(List<ChartLineSerieInfo> infos)
        {
            try
            {
                if (infos != null)
                {
                    // The caller's list is kept by reference, so later edits to it change lookups;
                    // a null argument keeps the previous list.
                    vLinesInfo = infos;
                }
            }
            catch (Exception) { }
        }

        //设置浮层控件
        public void SetDataToolTipCtrl(UserControl ctrl)
        {
            try
            {
                if (ctrl != null)
                {
                    DataToolTip = ctrl;
                }

                // Before load only the field changes and UserControl_Loaded applies it; after load
                // the chart receives ctrl directly, even when it is null, while the field keeps
                // its old control.
                if (liveCharts != null)
                {
                    liveCharts.DataTooltip = ctrl;
                }
            }
            catch (Exception) { }
        }

        //设置单折线的折线描述名
        public void SetLineText(String text)
        {
            try
            {
                // Read only when SetChartData builds a series, so it must be set before the data
                // arrives.
                this.serieText = text;
            }
            catch (Exception) { }
        }

        //设置样条图样式
        public void SetChartColor(Color line, Color fillStart, Color fillEnd)
        {
            try
            {
                // Colours are read only when a series is built, so a change shows with the next
                // SetChartData call.
                this.lineColor = line;
                this.linearFill = new LinearGradientBrush();
                // StartPoint at bottom centre and EndPoint at top centre make the gradient
                // vertical: fillStart at the bottom of the area, fillEnd at the top.
                this.linearFill.StartPoint = new Point(0.5, 1);
                this.linearFill.EndPoint = new Point(0.5, 0);
                this.linearFill.GradientStops.Add(new GradientStop(fillStart, 0));
                this.linearFill.GradientStops.Add(new GradientStop(fillEnd, 1));
            }
            catch (Exception) { }
        }

        //设置样条图点数据
        public void SetChartData(List<String> vPointXData, List<double> vPointYData)
        {
            try
            {
                // Data sent before the chart is created on load is dropped, not queued.
                if (this.liveCharts == null ||
                    this.liveCharts.AxisX == null || this.liveCharts.AxisX.Count == 0 ||
                    this.Series == null ||
                    vPointXData == null || vPointYData == null)
                {
                    return;
                }
                // Clearing first replaces the old lines instead of adding one more series per
                // call.
                this.Series.Clear();
                // Labels pair with points by index: the first string labels the first Y value.
                this.liveCharts.AxisX.ElementAt(0).Labels = vPointXData;

                LineSeries lineSer = new LineSeries
                {
                    Title = this.serieText,
                    Values = new ChartValues<double>(vPointYData),
                    Stroke = new SolidColorBrush(this.lineColor),
                    Fill = this.linearFill,
                };

                this.Series.Add(lineSer);
            }
            catch (Exception) { }
        }

        //设置多线折线的点数据
        public void SetMultipleLinesData(List<String> vPointXData, List<ChartLineData> vLinesData)
        {
            try
            {
                if (this.liveCharts == null ||
                    this.liveCharts.AxisX == null || this.liveCharts.AxisX.Count == 0 ||
                    this.Series == null ||
                    vPointXData == null || vLinesData == null)
                {
                    return;
                }
                this.Series.Clear();
                this.liveCharts.AxisX.ElementAt(0).Labels = vPointXData;

                // Lines are added in vLinesData order; a line whose name has no entry in
                // vLinesInfo is skipped and never drawn.
                foreach (var line in vLinesData)
                {
                    //查找线的设置
                    var info = FindLineSerieInfo(line.LineName);

                    if (info != null)
                    {
                        LineSeries lineSer = new LineSeries
                        {
                            Title = info.LineName,
                            Values = new ChartValues<double>(line.YData),
                            Stroke = new SolidColorBrush(info.LineColor),
                            Fill = info.LinearFill,
                        };

                        this.Series.Add(lineSer);
                    }
                }
            }
            catch (Exception) { }
        }

        private ChartLineSerieInfo FindLineSerieInfo(String lineName)
        {
            try
            {
                //查找线条
                if (vLinesInfo != null && vLinesInfo.Count > 0)
                {
                    foreach (var info in vLinesInfo)
                    {
                        // Names match by exact, case-sensitive equality and the first match wins,
                        // so a later duplicate name is never used.
                        if (info.LineName == lineName)
                        {
                            return info;
                        }
                    }
                }
            }
            catch (Exception) { }
            // Null when the list is empty or nothing matches; SetMultipleLinesData then skips that
            // line.
            return null;
        }
    }
}
