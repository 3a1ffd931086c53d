/*
 * Plain data holders bound by the banner layouts. NobleModel covers opening or renewing a noble
 * rank and GuardModel covers opening or renewing a guard. Each carries nick strings, their brushes
 * and level data, with every brush defaulting to black until the view model copies a style in.
 */
using ZENTERIX;
using System.Windows.Media;

namespace Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp.Model
{
    //金字塔显示项基类的模型
    public class NobleModel//贵族模型
    {
        /// <summary>
        /// HorseRaceViewModel sets 0 for open notices and for the special-tier notice, and 1 for
        /// renewals.
        /// </summary>
        public int DataType { get; set; }//0开通爵位，1续费爵位
        public string UserNick { get; set; } = "";
        public SolidColorBrush UserNickFore { get; set; } = Brushes.Black;
        public string PNick { get; set; } = "";
        public SolidColorBrush PNickFore { get; set; } = Brushes.Black;
        public string NobleText { get; set; } = "";
        public SolidColorBrush NobleTextFore { get; set; } = Brushes.Black;
        /// <summary>
        /// Starts as a fresh NobleLevelInfo; the view model replaces it with the notice's own level
        /// object.
        /// </summary>
        public NobleLevelInfo tNobleLevel { get; set; } = new NobleLevelInfo();

        /// <summary>
        /// 道具寻宝扩展添加字段
        /// </summary>
        public long lPid { get; set; }
        /// <summary>
        /// Filled only by the special-tier handler in HorseRaceViewModel; other noble notices leave
        /// it at 0.
        /// </summary>
        public long lSid { get; set; }
        public long lTid { get; set; }
    }

    ///金字塔显示项基类的模型
    public class GuardModel//守护
    {
        /// <summary>
        /// 0开通守护，1续费守护，2开通并续费守护，3两种情况没法区别,需动态显示XX天或者XX月
        /// </summary>
        public int DataType { get; set; } = 2;
        
        public string UserNick { get; set; } = "";
        public SolidColorBrush UserNickFore { get; set; } = Brushes.Black;
        public string PNick { get; set; } = "";
        public SolidColorBrush PNickFore { get; set; } = Brushes.Black;
        /// <summary>
        /// Compared against E_GUARD_SILVER in HorseRaceViewModel to choose between the high and low
        /// brush sets.
        /// </summary>
        public int GuardLevel { get; set; }
        /// <summary>
        /// 4种类型有几个月: 只续费和两者都有时，代表DurationMonth，显示类似 款,3个月
        /// </summary>
        public int Duration { get; set; }
        /// <summary>
        /// Its companion Duration is filled as iOpenDays / 30 with integer division, so 45 days
        /// shows as 1.
        /// </summary>
        public SolidColorBrush DurationFore { get; set; } = Brushes.Black;
        //守护类型名，android:方案一：主播设置的守护类型名；方案二：服王守护，主播守护；方案三：天使守护、亲密守护
        public string sGuardName { get; set; }
    }
}
