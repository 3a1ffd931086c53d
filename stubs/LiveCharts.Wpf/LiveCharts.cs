// Stand-in for LiveCharts / LiveCharts.Wpf, the outside chart library (0.9 line; no package serves it):
// a CartesianChart holds its series, axes and tooltip control and draws nothing; the series hold their values.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media;

namespace LiveCharts
{
    public class ChartValues<T> : ObservableCollection<T>
    {
        public ChartValues() { }

        public ChartValues(IEnumerable<T> values) : base(values) { }
    }

    public class SeriesCollection : ObservableCollection<Wpf.Series> { }

    public class ChartPoint
    {
        public double X { get; set; }

        public double Y { get; set; }

        public object Instance { get; set; }

        public object ChartView { get; set; }
    }
}

namespace LiveCharts.Wpf
{
    public enum TooltipSelectionMode { Auto, OnlySender, SharedXValues, SharedYValues, SharedXInSeries, SharedYInSeries }

    public class DataPointViewModel
    {
        public ChartPoint ChartPoint { get; set; }

        public Series Series { get; set; }
    }

    public class TooltipData
    {
        public List<DataPointViewModel> Points { get; set; } = new List<DataPointViewModel>();

        public TooltipSelectionMode SelectionMode { get; set; }
    }

    public interface IChartTooltip
    {
        TooltipData Data { get; set; }

        TooltipSelectionMode? SelectionMode { get; set; }
    }

    public class Series
    {
        public string Title { get; set; }

        public System.Collections.IList Values { get; set; }

        public Brush Stroke { get; set; }

        public Brush Fill { get; set; }
    }

    public class LineSeries : Series { }

    public class Separator
    {
        public double StrokeThickness { get; set; }

        public DoubleCollection StrokeDashArray { get; set; }

        public Brush Stroke { get; set; }
    }

    public class Axis
    {
        public Brush Foreground { get; set; }

        public double MinValue { get; set; } = double.NaN;

        public double FontSize { get; set; }

        public Separator Separator { get; set; } = new Separator();

        public Func<double, string> LabelFormatter { get; set; }

        public IList<string> Labels { get; set; }
    }

    public class CartesianChart : UserControl
    {
        public SeriesCollection Series { get; set; }

        public List<Axis> AxisX { get; } = new List<Axis>();

        public List<Axis> AxisY { get; } = new List<Axis>();

        public UserControl DataTooltip { get; set; }
    }
}
