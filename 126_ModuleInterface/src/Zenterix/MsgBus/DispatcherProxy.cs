using BelvaTra.Dispatcher;
using Zenterix.MsgBus.Model.LiveInfo;
using Zenterix.MsgBus.UPWork;

namespace Zenterix.MsgBus
{
    /// <summary>
    /// The "model" parts' page commands: each is posted on the UI dispatcher, where the module that
    /// shows the page registers for its type.
    /// </summary>
    public static class DispatcherProxy
    {
        public static void ShowToRecharge(ShowRecharge.ShowType eShowType, ShowRecharge.RechargeType eRechargeType)
        {
            UIDispatcher.Instance.PostMessage(new UPWork.ShowRecharge { eShowType = eShowType, eRechargeType = eRechargeType });
        }

        public static void ExitAllRoom(bool bExitWatch, bool bExitAnchor)
        {
            UIDispatcher.Instance.PostMessage(new UPWork.ExitAllRoom { bExitWatch = bExitWatch, bExitAnchor = bExitAnchor });
        }

        public static void GoToAnchor(AnchorType eType)
        {
            UIDispatcher.Instance.PostMessage(new UPWork.GoToAnchor { eType = eType });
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
