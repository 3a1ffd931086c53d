using BelvaTra.Dispatcher;
using Zenterix.MsgBus.UPWork;

namespace Zenterix.MsgBus
{
    /// <summary>
    /// The "model" parts' short forms of the messages they post on the UIDispatcher.
    /// </summary>
    public static class DispatcherProxy
    {
        public static void ShowToRecharge(ShowRecharge.ShowType mode, ShowRecharge.RechargeType type)
        {
            UIDispatcher.Instance.PostMessage(new ShowRecharge { iMode = mode, iType = type });
        }

        /// <summary>
        /// The room is named by its presenter alone; the rest describes it for the caller's own
        /// use and is not sent on.
        /// </summary>
        public static void SwitchRoom(bool bSwitch, long lPid, string sNick = "", string sAvatar = "", string sLiveDesc = "", int iGameId = 0, string sTraceSource = "")
        {
            if (!bSwitch || lPid == 0)
            {
                return;
            }
            CenterInfo.Instance.SwitchRoom(lPid, 0, 0);
        }
    }
}
