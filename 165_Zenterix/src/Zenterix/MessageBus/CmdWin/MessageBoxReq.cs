using System;
using System.Windows;

namespace Zenterix.MessageBus.CmdWin
{
    /// <summary>
    /// Asks the shell for a message box. act receives true for OK and false for cancel.
    /// </summary>
    public class MessageBoxReq
    {
        public Window pWnd;

        public Action<object> act { get; set; }

        public string MsgText { get; set; } = "";
        public bool CancelVisible { get; set; } = true;
        public string OkContent { get; set; } = "确定";
        public string CancelContent { get; set; } = "取消";
        public int IconType { get; set; } = 1;
        public bool HasOwner = true;
    }

    /// <summary>
    /// A message box that closes itself after iTimeOut ms; act then receives CloseState.kTimeOut.
    /// </summary>
    public class MessageBoxReqTimeOut
    {
        public enum CloseState
        {
            kNo,
            kYes,
            kTimeOut
        }

        public Action<object> act { get; set; }

        public string MsgText { get; set; } = "";
        public bool CancelVisible { get; set; } = true;
        public int iTimeOut { get; set; }
        public bool bShowNewWnd { get; set; }
    }

    public class MessageBoxOnceReq
    {
        public string MsgText { get; set; } = "";
        public Action<bool> act { get; set; }
    }

    public class InsufficientBalanceWndReq
    {
        public int itemType { get; set; }
        public int itemCount { get; set; }
        public int itemGoldBean { get; set; }
        public string itemPicUrl { get; set; } = "";
    }

    public class ShowOpenSuperFansWnd
    {
    }

    public class ShowFeedBackWnd
    {
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
    }

    public class DpiReq
    {
        public Action<double> act { get; set; }
    }

    public partial class WinCloseNotice
    {
    }

    public class WinFullScreenNotice
    {
        public bool bFullScreen { get; set; }
    }

    public class WinMaximizationNotice
    {
        public bool bMaximization { get; set; }
    }

    public class WinMiniModeRsp
    {
        public bool IsMiniMode { get; set; }
    }

    public class WinMiniModeReq
    {
        public Action<WinMiniModeRsp> act { get; set; }
    }

    public class NavChangedNotice
    {
        public bool NavVisible { get; set; }
    }

    public class toCheckUpdateNotice
    {
    }

    public class BarrageClickedNotice
    {
        public long Uid { get; set; }
        public string Nick { get; set; } = "";
        public string Content { get; set; } = "";
        public int ClickedX { get; set; }
        public int ClickedY { get; set; }
        public int BarrageType { get; set; }
    }

    public class BarrageViewNotice
    {
        public bool bVisible { get; set; }
        public int iBarrageViewMode { get; set; }
        public int iBarrageTransparencyMode { get; set; }
        public int iFontSizeMode { get; set; }
    }

    public class BarrageVisibleNotice
    {
        public bool bVisible { get; set; }
        public bool bIsMiniMode { get; set; }
        public int iBarrageViewMode { get; set; }
        public int iBarrageTransparencyMode { get; set; }
        public int iFontSizeMode { get; set; }
    }

    public class ImWndPropertyRsp
    {
        public bool IsOpen { get; set; }
    }

    public class ImWndPropertyReq
    {
        public Action<ImWndPropertyRsp> act { get; set; }
    }
}
