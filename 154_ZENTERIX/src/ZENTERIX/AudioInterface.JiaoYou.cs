using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.MessageBus.CmdAudio;

namespace Zenterix.AudioModule.Interface
{
    /// <summary>
    /// The audio calls of the companion room (159): init/uninit go on the bus as the events the media
    /// module handles, the rest through MediaInterface's requests to the module.
    /// </summary>
    public static partial class AudioInterface
    {
        public static void initAudio(long lTid, long lSid, long lUid, string sTicket, int iAppId, ModuleType type)
        {
            InitAudioEvent init = new InitAudioEvent();
            init.lTid = lTid;
            init.lSid = lSid;
            init.lUid = lUid;
            init.ticket = sTicket;
            init.appid = iAppId;
            init.iType = type;
            Zenterix.MessageBus.CommImpl.Impl.SendMessage(init);
        }

        public static void unInitAudio(ModuleType type)
        {
            UnInitAudioEvent uninit = new UnInitAudioEvent();
            uninit.iType = type;
            Zenterix.MessageBus.CommImpl.Impl.SendMessage(uninit);
        }

        public static void beginStreams(RalsaVel.MoreStreamsInfo infos, ModuleType type) { MediaInterface.beginStreams(infos, type); }
        public static void stopAllStream(ModuleType type) { MediaInterface.stopAllStream(type); }
        public static void setPlayVolume(int iVolume, ModuleType type) { MediaInterface.setPlayVolume(iVolume, type); }
        public static void setMicVolume(int iVolume, ModuleType type) { MediaInterface.setMicVolume(iVolume, type); }
        public static void setEnableAEC(bool bEnable, ModuleType type) { MediaInterface.setEnableAEC(bEnable, type); }
        public static void setEnableDenoise(bool bEnable, ModuleType type) { MediaInterface.setEnableDenoise(bEnable, type); }
        public static void setEnableMicEnhance(bool bEnable, ModuleType type) { MediaInterface.setEnableMicEnhance(bEnable, type); }
    }

    public static partial class VideoInterface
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
