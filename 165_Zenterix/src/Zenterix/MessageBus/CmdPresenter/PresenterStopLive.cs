/*
 * A fieldless message; its type alone marks the stop.
 */
namespace Zenterix.MessageBus.CmdPresenter
{
    /// <summary>
    /// 主播主动退出直播
    /// </summary>
    public class PresenterStopLive
    {
        public PresenterStopLive()
        {

        }
    }
}
