using System;

namespace Zenterix.MessageBus.CmdWin
{
    // The main window asks the settings what its minimize and close buttons do (0: minimize / exit).
    public class WinMinModeRsp
    {
        public int MinMode { get; set; }
    }

    public class WinMinModeReq
    {
        public Action<WinMinModeRsp> act { get; set; }
    }

    public class WinCloseModeRsp
    {
        public int CloseMode { get; set; }
    }

    public class WinCloseModeReq
    {
        public Action<WinCloseModeRsp> act { get; set; }
    }
}
