using System.Collections.Generic;

namespace Zenterix.MsgBus.JiaoyouMedia
{
    /// <summary>
    /// What the later MediaInterface (160) hands its media module manager: 165's CmdAudio messages of the same names,
    /// keyed by this namespace's ModuleType.
    /// </summary>
    public class InitMediaModuleEvent
    {
        public ModuleType iType { get; set; }
        public int appid { get; set; }
        public long lUid { get; set; }
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
        public UpdateWndEvent wndEvent { get; set; } = new UpdateWndEvent();
        public int iSoundVolume { get; set; }
        public bool bIsTestEvr { get; set; }
    }

    public class UnInitMediaModuleEvent
    {
        public ModuleType iType { get; set; }
    }

    public class Client2ModuleSDK
    {
        public ModuleType iType { get; set; }
        public long lUri { get; set; }
        public List<byte> vData { get; set; } = new List<byte>();
    }

    public class UpdateWndEvent
    {
        public int iHWnd { get; set; }
        public int x { get; set; }
        public int y { get; set; }
        public int w { get; set; }
        public int h { get; set; }
        public ModuleType iType { get; set; }
    }

    public class VideoState
    {
        public ModuleType iType { get; set; }
        public int iState { get; set; }
    }
}
