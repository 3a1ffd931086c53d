using Zenterix.Jiaoyou.MediaModule.Interface;
using CmdAudio = Zenterix.MessageBus.CmdAudio;
using JiaoyouMedia = Zenterix.MsgBus.JiaoyouMedia;

namespace Zenterix.JiaoYou.Module.WatchRoom
{
    /// <summary>
    /// The Module generation calls 033's MediaInterface with the later module type (126's JiaoyouMedia.ModuleType),
    /// as 160's left-out MediaInterface takes it; the media module (160) keys its modules by 165's CmdAudio.ModuleType,
    /// so each call goes on with the type of the same room kind.
    /// </summary>
    public static class MediaInterfaceJiaoyou
    {
        private static CmdAudio.ModuleType AudioType(JiaoyouMedia.ModuleType type)
        {
            switch (type)
            {
                case JiaoyouMedia.ModuleType.JiaoYouFirthViwer:
                    return CmdAudio.ModuleType.JiaoYouFirthViwer;
                case JiaoyouMedia.ModuleType.MicType:
                    return CmdAudio.ModuleType.TYPE_EXTERNAL_ENGINE;
                default:
                    return CmdAudio.ModuleType.JiaoYou;
            }
        }

        extension(MediaInterface)
        {
            public static void init(long lPid, long lTid, long lSid, long lUid, bool bIsTestEvr, int iSoundVolume,
                int hWnd, int ix, int iy, int iw, int ih, int iAppId, JiaoyouMedia.ModuleType type)
            {
                MediaInterface.init(lPid, lTid, lSid, lUid, bIsTestEvr, iSoundVolume, hWnd, ix, iy, iw, ih, iAppId, AudioType(type));
            }

            public static void unInit(JiaoyouMedia.ModuleType type) => MediaInterface.unInit(AudioType(type));

            public static void setPlayConfigParam(int iVoiceVolume, int iMicVolume, bool bEnableAEC, bool bEnableDenoise,
                bool bEnableMicEnchance, bool bEnableKalaok, int iKalaokStrengthen, JiaoyouMedia.ModuleType iRoomAudioType)
            {
                MediaInterface.setPlayConfigParam(iVoiceVolume, iMicVolume, bEnableAEC, bEnableDenoise, bEnableMicEnchance, bEnableKalaok,
                    iKalaokStrengthen, AudioType(iRoomAudioType));
            }

            public static void beginStreams(RalsaVel.MoreStreamsInfo infos, JiaoyouMedia.ModuleType type) => MediaInterface.beginStreams(infos, AudioType(type));

            public static void stopAllStream(JiaoyouMedia.ModuleType type) => MediaInterface.stopAllStream(AudioType(type));

            public static void startVideo(string sStreamName, long lSid, long lTid, long lPid, long lUid, int iIsHEVCSupport, int bIsH265,
                bool bNeedVideo, int iStreamType, string flvStreamName, JiaoyouMedia.ModuleType type)
            {
                MediaInterface.startVideo(sStreamName, lSid, lTid, lPid, lUid, iIsHEVCSupport, bIsH265, bNeedVideo, iStreamType, flvStreamName, AudioType(type));
            }

            public static void pauseVideo(JiaoyouMedia.ModuleType type) => MediaInterface.pauseVideo(AudioType(type));

            public static void stopVideo(JiaoyouMedia.ModuleType type) => MediaInterface.stopVideo(AudioType(type));

            public static void setVolume(int iVolume, JiaoyouMedia.ModuleType type) => MediaInterface.setVolume(iVolume, AudioType(type));

            /// <summary>
            /// Leaving the room drops its streams; the module itself stays until unInit.
            /// </summary>
            public static void ExitRoom(JiaoyouMedia.ModuleType type) => MediaInterface.stopAllStream(AudioType(type));
        }
    }
}
