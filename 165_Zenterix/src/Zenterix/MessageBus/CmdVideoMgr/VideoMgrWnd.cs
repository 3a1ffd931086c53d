using System;

namespace Zenterix.MessageBus.CmdVideoMgr
{
    // The video manager window closed (076's ViewViewModel forgets it).
    public class VideoMgrWndClose
    {
    }

    // Asks whether closing must warn of uploads still running in the video manager window.
    public class NeedShowVideoUploadingMsgBoxReq
    {
        public Action<NeedShowVideoUploadingMsgBoxRsp> act { get; set; }
    }

    public class NeedShowVideoUploadingMsgBoxRsp
    {
        public bool bShowMessageBox { get; set; }
    }
}
