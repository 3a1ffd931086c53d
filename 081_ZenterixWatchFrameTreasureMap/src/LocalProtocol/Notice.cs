/*
 * Message types that the view model posts on the message bus: AwardNotice after a prize-draw
 * reply, and TreasureMapInfo after treasure state changes.
 */
namespace Zenterix.WatchFrame.TreasureMap.LocalProtocol
{
    /// <summary>
    /// 奖品领取提示
    /// </summary>
    public class AwardNotice
    {
        public AwardNotice()
        {

        }
    }
    /// <summary>
    /// 更新宝箱数据
    /// </summary>
    public partial class TreasureMapInfo
    {
        public TreasureMapInfo()
        {

        }
    }
}
