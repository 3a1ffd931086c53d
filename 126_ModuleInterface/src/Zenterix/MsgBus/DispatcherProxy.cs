using BelvaTra.Dispatcher;
using Zenterix.MsgBus.Model.LiveInfo;
using Zenterix.MsgBus.UPWork;

namespace Zenterix.MsgBus
{
    /// <summary>
    /// The "model" parts' page commands: each is posted on the UI dispatcher, where the module that
    /// shows the page registers for its type.
    /// </summary>
    public static partial class DispatcherProxy
    {
        public static void ShowToRecharge(ShowRecharge.ShowType mode, ShowRecharge.RechargeType type)
        {
            UIDispatcher.Instance.PostMessage(new ShowRecharge { iMode = mode, iType = type });
        }

        public static void ExitAllRoom(bool bExitWatch, bool bExitAnchor)
        {
            UIDispatcher.Instance.PostMessage(new UPWork.ExitAllRoom { bExitWatch = bExitWatch, bExitAnchor = bExitAnchor });
        }

        public static void GoToAnchor(AnchorType eType)
        {
            UIDispatcher.Instance.PostMessage(new UPWork.GoToAnchor { eType = eType });
        }

        public static void GoToRoomActivity(ActivityRoom.UPType eType, bool bShow)
        {
            UIDispatcher.Instance.PostMessage(new UPWork.GoToRoomActivity { eType = eType, bShow = bShow });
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

namespace Zenterix.MsgBus.UPWork
{
    public class ExitAllRoom
    {
        public bool bExitWatch { get; set; }
        public bool bExitAnchor { get; set; }
    }

    public class GoToAnchor
    {
        public Model.LiveInfo.AnchorType eType { get; set; }
    }
}
