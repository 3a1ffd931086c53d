/*
 * Window request and response messages. Two requests carry callbacks typed as object, so a handler
 * must cast what it receives. The responses carry WPF Window references, one also holding a
 * first-screen visibility flag, and the recharge request carries nothing.
 */
using System;
using System.Windows;

namespace Zenterix.MessageBus.CmdWin
{
    public class HomePageVideoToolWndRsp
    {
        public Window ToolWnd { get; set; }
        public bool bFirstScreenIsVisible { get; set; }
    }

    public class HomePageVideoToolWndReq 
    {
        public Action<object> act { get; set; }
    
    }

    public class RechargeWndReq 
    {
    
    }

    public class VideoWndRsp
    {
        public Window VideoWnd { get; set; }
    }

    public class VideoWndReq
    {
        public Action<object> act { get; set; }
    
    }
}
