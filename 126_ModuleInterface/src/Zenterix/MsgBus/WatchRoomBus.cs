using System;
using BelvaTra.Dispatcher;
using Zenterix.MsgBus.UPWork;

namespace Zenterix.MsgBus
{
    /// <summary>
    /// Modules add to AppExitedAct what they save when the application exits (the mini window's
    /// place, the player settings); it runs when the process exits.
    /// </summary>
    public static class MsgBusImpl
    {
        public static Action AppExitedAct { get; set; }

        static MsgBusImpl()
        {
            AppDomain.CurrentDomain.ProcessExit += (s, e) => AppExitedAct?.Invoke();
        }
    }

    public static partial class DispatcherProxy
    {
        public static void GoToRoomActivity(ActivityRoom.UPType eType, bool bActive)
        {
            UIDispatcher.Instance.PostMessage(new ActivityRoom { eType = eType, bActive = bActive });
        }
    }
}

namespace Zenterix.MsgBus.UPWork
{
    public class EnterWatch
    {
        public bool bEnter { get; set; }
    }

    /// <summary>
    /// iMode 1 is full screen, 2 the mini window; g_roomPlayMode is the room's current mode (0 in
    /// the page's own layout).
    /// </summary>
    public class MiniVideo
    {
        public static uint g_roomPlayMode = 0;

        public bool bEnter { get; set; }
        public int iMode { get; set; }
    }

    /// <summary>
    /// Brings the live room back as the current activity (after the mini window is left).
    /// </summary>
    public class ActivityRoom
    {
        public enum UPType
        {
            attach,
        }

        public static UPType g_roomActivity = UPType.attach;

        public UPType eType { get; set; }
        public bool bActive { get; set; }
    }
}

namespace Zenterix.MsgBus.UPLiving
{
    public class InvokeVideoStream
    {
        public bool bEnter { get; set; }
        public object objLivingInfo { get; set; }
    }
}

namespace Zenterix.MsgBus.UPBusiness
{
    public class MinimizedMiniWin
    {
    }

    public class NotifyReplaying
    {
        public bool bCanReplay { get; set; }
        public string sLiveDesc { get; set; }
    }

    /// <summary>
    /// A barrage clicked in the video: the player posts who said what and where; the tool window
    /// offers muting or reporting it.
    /// </summary>
    public class BarrageTipNotice
    {
        public long Uid { get; set; }
        public string Nick { get; set; } = "";
        public string Content { get; set; } = "";
        public int ClickedX { get; set; }
        public int ClickedY { get; set; }
        public bool bIsTVBarrage { get; set; }
        public BarrageTipType TipType { get; set; }
        public string TipTypeText { get; set; } = "";
    }
}
