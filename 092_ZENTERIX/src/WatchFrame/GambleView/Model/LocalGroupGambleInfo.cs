/*
 * Wraps one LocalGambleInfo as SilverGamble; replacing it raises no change notification.
 */
using GalaSoft.MvvmLight;

namespace Zenterix.WatchFrame.GambleView.Model
{
    /// <summary>
    /// 本地游戏组数据
    /// </summary>
    public class LocalGroupGambleInfo : ViewModelBase
    {
        public LocalGambleInfo SilverGamble { get; set; }
    }
}
