/*
 * Carries the new live source type; an unset notice reports 8, game.
 */
namespace Zenterix.MessageBus.CmdJiaoYou
{
    public class LiveTypeChangeNotice
    {
        /// <summary>
        /// 直播主播类型: 8-游戏，5-好声音，103-户外，104-电台，108-手游(废弃)
        /// </summary>
        public int iLiveSourceType { get; set; } = 8;
    }
}
