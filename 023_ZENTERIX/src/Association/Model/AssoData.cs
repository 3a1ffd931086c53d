/*
 * Plain data holders for the association statistics views (stream income, gold-bean shares,
 * active-profile charts) and for line-chart series. None of these classes has logic. Each list
 * property or field starts as a new empty list per instance, so readers can iterate without a null
 * check unless a caller assigns null. The internal classes use auto-properties, while
 * ChartLineSerieInfo and ChartLineData are public and expose public fields. ChartLineSerieInfo
 * defaults its line colour to RGB(255,136,0) and leaves LinearFill null until a caller sets a
 * brush.
 */
using Zenterix.Association.ViewModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;

namespace Zenterix.Association.Model
{
    #region 数据统计本月主播流水
    /// <summary>
    /// The SuppressMessage attributes only silence a static-analysis naming rule and change nothing
    /// at run time.
    /// </summary>
    [SuppressMessage("Minor Code Smell", "S101:Types should be named in camel case",
       Justification = "remove")]
    internal class AssoStreamChartData
    {
        public double IncomeSum { get; set; }

        /// <summary>
        /// X-axis labels and the Y values below are separate lists; nothing in this class ties
        /// their lengths together, so any pairing by index depends on whoever fills them keeping
        /// the counts equal.
        /// </summary>
        public List<string> vAxisPointX { get; set; } = new List<string>();

        public List<double> vAxisPointY { get; set; } = new List<double>();
    }

    [SuppressMessage("Minor Code Smell", "S101:Types should be named in camel case",
        Justification = "remove")]
    internal class AssoStreamDetailItem
    {
        public string Date { get; set; } = "";

        public double Stream { get; set; }

        public int LiveCount { get; set; }
    }

    [SuppressMessage("Minor Code Smell", "S101:Types should be named in camel case",
    Justification = "remove")]
    internal class AssoStreamTotalData
    {
        public double IncomeSum { get; set; }

        /// <summary>
        /// Holds per-day rows; IncomeSum above is a separate value and is not computed from these
        /// items here.
        /// </summary>
        public List<AssoStreamDetailItem> vStreamItems { get; set; } = new List<AssoStreamDetailItem>();
    }

    [SuppressMessage("Minor Code Smell", "S101:Types should be named in camel case",
        Justification = "remove")]
    internal class AssoStreamPDetailItem
    {
        public string Logo { get; set; } = "";

        public long YYId { get; set; }

        public string Nick { get; set; } = "";

        public double Stream { get; set; }
    }
    #endregion

    #region 数据统计本月金豆信息
    [SuppressMessage("Minor Code Smell", "S101:Types should be named in camel case",
      Justification = "remove")]
    internal class AssoGoldBeanChartData
    {
        /// <summary>
        /// Three separate totals stored as long; nothing here keeps them in step with the chart
        /// points below.
        /// </summary>
        public long GiftSum { get; set; }

        public long GuardSum { get; set; }

        public long NobleSum { get; set; }

        public List<string> vAxisPointX { get; set; } = new List<string>();

        public List<double> vAxisPointY { get; set; } = new List<double>();
    }

    [SuppressMessage("Minor Code Smell", "S101:Types should be named in camel case",
        Justification = "remove")]
    internal class AssoGiftSharedDetailItem
    {
        public string Date { get; set; } = "";

        public string Nick { get; set; } = "";

        public long Income { get; set; }

        public string Level { get; set; } = "";
    }

    [SuppressMessage("Minor Code Smell", "S101:Types should be named in camel case",
    Justification = "remove")]
    internal class AssoNobleSharedDetailItem
    {
        /// <summary>
        /// Unlike Date in the other detail items, this one is an int rather than a string.
        /// </summary>
        public int Date { get; set; }

        public string Nick { get; set; } = "";

        public long Income { get; set; }
    }

    [SuppressMessage("Minor Code Smell", "S101:Types should be named in camel case",
    Justification = "remove")]
    internal class AssoGuardSharedDetailItem
    {
        public string Date { get; set; } = "";

        public string Nick { get; set; } = "";

        public long Income { get; set; }
    }
    #endregion

    #region 数据统计开播率
    [SuppressMessage("Minor Code Smell", "S101:Types should be named in camel case",
      Justification = "remove")]
    internal class AssoActiveProfilesChartData
    {
        public int ActiveCount { get; set; }

        public double Radio { get; set; }

        public List<string> vAxisPointX { get; set; } = new List<string>();

        public List<double> vAxisPointY { get; set; } = new List<double>();
    }

    [SuppressMessage("Minor Code Smell", "S101:Types should be named in camel case",
        Justification = "remove")]
    internal class AssoDataMonthTime
    {
        /// <summary>
        /// Stored as int; ShowText is a separate label and is not derived from it in this class.
        /// </summary>
        public int FirstTimeStamp { get; set; }
        public string ShowText { get; set; } = "";
    }
    #endregion


    #region 运营折线图基础
    /// <summary>
    /// 线条UI信息
    /// </summary>
    [SuppressMessage("Minor Code Smell", "S1104:Fields should not have public accessibility",
        Justification = "remove")]
    public class ChartLineSerieInfo
    {
        /// <summary>
        /// 折线名称
        /// </summary>
        public string LineName = "";

        /// <summary>
        /// 折线颜色
        /// </summary>
        public Color LineColor = Color.FromRgb(255, 136, 0);

        /// <summary>
        /// 区域填充画刷
        /// </summary>
        public System.Windows.Media.LinearGradientBrush? LinearFill;
    }

    /// <summary>
    /// 统计的数据
    /// </summary>
    [SuppressMessage("Minor Code Smell", "S1104:Fields should not have public accessibility",
        Justification = "remove")]
    public class ChartLineData
    {
        /// <summary>
        /// 折线名称
        /// </summary>
        public string LineName = "";

        /// <summary>
        /// Y轴坐标
        /// </summary>
        public List<double> YData = new List<double>();
    }
    #endregion 
}
