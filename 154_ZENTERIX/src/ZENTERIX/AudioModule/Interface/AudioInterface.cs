using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdAudio;

namespace Zenterix.AudioModule.Interface
{
    /// <summary>
    /// What the voice rooms (046, 159) call to drive the audio module of their room type: the module
    /// (160's MediaModuleMgr) is created by InitMediaModuleEvent and gets every later command as a
    /// Client2ModuleSDK, as MediaInterface sends them.
    /// </summary>
    public static class AudioInterface
    {
        // InitMediaModuleEvent carries no token: the module process gets none from this side.
        public static void initAudio(long lTid, long lSid, long lUid, string sToken, int iAppId, ModuleType iRoomAudioType)
        {
            InitMediaModuleEvent init = new InitMediaModuleEvent();
            init.appid = iAppId;
            init.iType = iRoomAudioType;
            init.lTid = lTid;
            init.lSid = lSid;
            init.lUid = lUid;
            init.bIsTestEvr = false;
            init.wndEvent.iType = iRoomAudioType;
            CommImpl.Impl.SendMessage(init);
        }

        public static void unInitAudio(ModuleType iRoomAudioType)
        {
            MediaInterface.unInit(iRoomAudioType);
        }

        public static void beginStreams(RalsaVel.MoreStreamsInfo infos, ModuleType iRoomAudioType)
        {
            MediaInterface.beginStreams(infos, iRoomAudioType);
        }

        public static void stopAllStream(ModuleType iRoomAudioType)
        {
            MediaInterface.stopAllStream(iRoomAudioType);
        }

        public static void setPlayVolume(int iVolume, ModuleType iRoomAudioType)
        {
            MediaInterface.setPlayVolume(iVolume, iRoomAudioType);
        }

        public static void setMicVolume(int iVolume, ModuleType iRoomAudioType)
        {
            MediaInterface.setMicVolume(iVolume, iRoomAudioType);
        }

        public static void setEnableAEC(bool bEnable, ModuleType iRoomAudioType)
        {
            MediaInterface.setEnableAEC(bEnable, iRoomAudioType);
        }

        public static void setEnableDenoise(bool bEnable, ModuleType iRoomAudioType)
        {
            MediaInterface.setEnableDenoise(bEnable, iRoomAudioType);
        }

        public static void setEnableMicEnhance(bool bEnable, ModuleType iRoomAudioType)
        {
            MediaInterface.setEnableMicEnhance(bEnable, iRoomAudioType);
        }

        /// <summary>
        /// iMode 0 speaks freely, 1 pushes key to talk (RalsaVel.MikeSpeakingMode).
        /// </summary>
        public static void setSpeakMode(int iMode, RalsaVel.KeyBoardKeys key, ModuleType iRoomAudioType)
        {
            RalsaVel.AudioSpeekMode mode = new RalsaVel.AudioSpeekMode();
            mode.iMode = iMode;
            mode.vKey = (int)key;
            MediaInterface.Client2ModuleSDK((long)RalsaVel.Command2ModuleSDK.kSecSpeakMode, mode, iRoomAudioType);
        }
    }
}
