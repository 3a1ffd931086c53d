using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.MessageBus.CmdAudio;

namespace Zenterix.AudioModule.Interface
{
    /// <summary>
    /// The video calls of the companion room (159): init/uninit go on the bus as the events the media
    /// module handles, the rest through MediaInterface's requests to the module.
    /// </summary>
    public static class VideoInterface
    {
        public static void initVideo(int hWnd, int x, int y, int w, int h, int iAppId, ModuleType type)
        {
            InitVideoEvent init = new InitVideoEvent();
            init.bInit = true;
            init.appid = iAppId;
            init.iType = type;
            init.wndEvent = new UpdateWndEvent();
            init.wndEvent.iHWnd = hWnd;
            init.wndEvent.x = x;
            init.wndEvent.y = y;
            init.wndEvent.w = w;
            init.wndEvent.h = h;
            init.wndEvent.iType = type;
            Zenterix.MessageBus.CommImpl.Impl.SendMessage(init);
        }

        public static void unInitVideo(ModuleType type)
        {
            UnInitVideoEvent uninit = new UnInitVideoEvent();
            uninit.iType = type;
            Zenterix.MessageBus.CommImpl.Impl.SendMessage(uninit);
        }

        public static void startVideo(string sStreamName, long lSid, long lTid, long lPid, long lUid, int iIsHEVCSupport, int bIsH265, bool bNeedVideo, ModuleType type)
        {
            MediaInterface.startVideo(sStreamName, lSid, lTid, lPid, lUid, iIsHEVCSupport, bIsH265, bNeedVideo, 0, "", type);
        }

        public static void pauseVideo(ModuleType type) { MediaInterface.pauseVideo(type); }
        public static void stopVideo(ModuleType type) { MediaInterface.stopVideo(type); }
        public static void exitVideo(ModuleType type) { MediaInterface.exitVideo(type); }
        public static void setVolume(int iVolume, ModuleType type) { MediaInterface.setVolume(iVolume, type); }
    }
}
