using Zenterix.MsgBus.JiaoyouMedia;

namespace Zenterix.JiaoYou.Module.WatchRoom.ViewModel
{
    public partial class WatchVM
    {
        /// <summary>
        /// Entering a room starts the media module on its channel and the audience window: the anchor's as MicType,
        /// the type AnchorVM posts the voice volumes with, the audience's as ModuleType_Jiaoyou, which plays its video.
        /// </summary>
        private void initMediaModule()
        {
            InitMediaModule(lPid, lTid, lSid, (int)AudienceWndHandle, iVoiceVolume, bIsAnchor ? ModuleType.MicType : ModuleType.ModuleType_Jiaoyou);
        }
    }
}
