using System;
using System.Linq;

namespace Zenterix.Jiaoyou.MediaModule.Interface
{
    public class MediaInterface
    {
        private static bool bInit;
        public static void setPlayConfigParam(int iVoiceVolume, int iMicVolume, bool bEnableAEC,
                                              bool bEnableDenoise, bool bEnableMicEnchance, bool bEnableKalaok, int iKalaokStrengthen, Zenterix.MessageBus.CmdAudio.ModuleType iRoomAudioType) //add Kalaok HYPM-311
        {
            RalsaVel.AudioOp audioOp = new RalsaVel.AudioOp();
            audioOp.iVolume = iVoiceVolume;
            audioOp.iMaiVolume = iMicVolume;
            audioOp.iDenoise = bEnableDenoise ? 1 : 0;
            audioOp.iAEC = bEnableAEC ? 1 : 0;
            audioOp.iMicEnhance = bEnableMicEnchance ? 1 : 0;
            audioOp.iEnableKalaok = bEnableKalaok? 1 : 0; //HYPM-311
            audioOp.iKalaokStrengthen = iKalaokStrengthen; //HYPM-311

            Client2ModuleSDK(3, audioOp, iRoomAudioType);
        } // setPlayConfigParam

        public static void setPlayVolume(int iVolume, Zenterix.MessageBus.CmdAudio.ModuleType iRoomAudioType)
        {
            RalsaVel.AudioOp audioOp = new RalsaVel.AudioOp();
            audioOp.iVolume = iVolume;
            audioOp.iMaiVolume = -1;
            audioOp.iDenoise = -1;
            audioOp.iAEC = -1;
            audioOp.iMicEnhance = -1;
            audioOp.iEnableKalaok = -1; //HYPM-311
            audioOp.iKalaokStrengthen = -1; //HYPM-311
            Client2ModuleSDK(3, audioOp, iRoomAudioType);
        } // setPlayVolume

        public static void setMicVolume(int iVolume, Zenterix.MessageBus.CmdAudio.ModuleType iRoomAudioType)
        {
            RalsaVel.AudioOp audioOp = new RalsaVel.AudioOp();
            audioOp.iVolume = -1;
            audioOp.iMaiVolume = iVolume;
            audioOp.iDenoise = -1;
            audioOp.iAEC = -1;
            audioOp.iMicEnhance = -1;
            audioOp.iEnableKalaok = -1; //HYPM-311
            audioOp.iKalaokStrengthen = -1; //HYPM-311
            Client2ModuleSDK(3, audioOp, iRoomAudioType);
        } // setMicVolume

        public static void setEnableAEC(bool bEnable, Zenterix.MessageBus.CmdAudio.ModuleType iRoomAudioType)
        {
            RalsaVel.AudioOp audioOp = new RalsaVel.AudioOp();
            audioOp.iVolume = -1;
            audioOp.iMaiVolume = -1;
            audioOp.iDenoise = -1;
            audioOp.iAEC = bEnable ? 1 : 0;
            audioOp.iMicEnhance = -1;
            audioOp.iEnableKalaok = -1; //HYPM-311
            audioOp.iKalaokStrengthen = -1; //HYPM-311
            Client2ModuleSDK(3, audioOp, iRoomAudioType);
        } // setEnableAEC

        public static void setEnableDenoise(bool bEnable, Zenterix.MessageBus.CmdAudio.ModuleType iRoomAudioType)
        {
            RalsaVel.AudioOp audioOp = new RalsaVel.AudioOp();
            audioOp.iVolume = -1;
            audioOp.iMaiVolume = -1;
            audioOp.iDenoise = bEnable ? 1 : 0;
            audioOp.iAEC = -1;
            audioOp.iMicEnhance = -1;
            audioOp.iEnableKalaok = -1; //HYPM-311
            audioOp.iKalaokStrengthen = -1; //HYPM-311
            Client2ModuleSDK(3, audioOp, iRoomAudioType);
        } // setEnableDenoise

        public static void setEnableMicEnhance(bool bEnable, Zenterix.MessageBus.CmdAudio.ModuleType iRoomAudioType)
        {
            RalsaVel.AudioOp audioOp = new RalsaVel.AudioOp();
            audioOp.iVolume = -1;
            audioOp.iMaiVolume = -1;
            audioOp.iDenoise = -1;
            audioOp.iAEC = -1;
            audioOp.iMicEnhance = bEnable ? 1 : 0;
            audioOp.iEnableKalaok = -1; //HYPM-311
            audioOp.iKalaokStrengthen = -1; //HYPM-311
            Client2ModuleSDK(3, audioOp, iRoomAudioType);
        } // setEnableMicEnhance
        //HYPM-311_46648 START
        public static void setEnableKalaok(bool bEnable, Zenterix.MessageBus.CmdAudio.ModuleType iRoomAudioType)
        {
            RalsaVel.AudioOp audioOp = new RalsaVel.AudioOp();
            audioOp.iVolume = -1;
            audioOp.iMaiVolume = -1;
            audioOp.iDenoise = -1;
            audioOp.iAEC = -1;
            audioOp.iMicEnhance = -1;
            audioOp.iEnableKalaok = bEnable ? 1 : 0;
            audioOp.iKalaokStrengthen = -1; //HYPM-311
            Client2ModuleSDK(3, audioOp, iRoomAudioType);
        } // setEnableKalaok

        public static void setKalaokStrengthen(int kalaokStrengthen, Zenterix.MessageBus.CmdAudio.ModuleType iRoomAudioType)
        {
            RalsaVel.AudioOp audioOp = new RalsaVel.AudioOp();
            audioOp.iVolume = -1;
            audioOp.iMaiVolume = -1;
            audioOp.iDenoise = -1;
            audioOp.iAEC = -1;
            audioOp.iMicEnhance = -1;
            audioOp.iEnableKalaok = -1; //HYPM-311
            audioOp.iKalaokStrengthen = kalaokStrengthen;
            Client2ModuleSDK(3, audioOp, iRoomAudioType);
        }
        //HYPM-311_46648 END

        public static void beginStreams(RalsaVel.MoreStreamsInfo infos, Zenterix.MessageBus.CmdAudio.ModuleType iRoomAudioType)
        {
            Client2ModuleSDK(1, infos, iRoomAudioType);
        }

        public static void stopAllStream(Zenterix.MessageBus.CmdAudio.ModuleType iRoomAudioType)
        {
            RalsaVel.DefaultStruct defaultStruct = new RalsaVel.DefaultStruct();
            Client2ModuleSDK(2, defaultStruct, iRoomAudioType);
        }

        public static void Log(string sLog,bool bError = false)
        {
            try
            {
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(sLog, bError);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch
            {
            }
        }//Log

        //仅供播放器初始化用
        public static void init(long lPid, long lTid, long lSid, long lUid, bool bIsTestEvr, int iSoundVolume,
            int hWnd = 0, int ix = 0, int iy = 0, int iw = 0, int ih = 0,int iAppId = 66,  Zenterix.MessageBus.CmdAudio.ModuleType type = Zenterix.MessageBus.CmdAudio.ModuleType.ROOM_TYPE)
        {
            if (bInit == false)
            {
                bInit = true;
                _initVideoModuleAction();
            }
            Zenterix.MessageBus.CmdAudio.InitMediaModuleEvent init = new Zenterix.MessageBus.CmdAudio.InitMediaModuleEvent();
            init.appid = iAppId;
            init.bIsTestEvr = bIsTestEvr;
            init.iSoundVolume = iSoundVolume;
            init.iType = type;
            init.lPid = lPid;
            init.lSid = lSid;
            init.lTid = lTid;
            init.lUid = lUid;
            init.wndEvent = new Zenterix.MessageBus.CmdAudio.UpdateWndEvent();
            init.wndEvent.iHWnd = hWnd;
            init.wndEvent.h = ih;
            init.wndEvent.iType = type;
            init.wndEvent.w = iw;
            init.wndEvent.x = ix;
            init.wndEvent.y = iy;
            Zenterix.MessageBus.CommImpl.Impl.SendMessage(init);
        } // init

        public static void unInit(Zenterix.MessageBus.CmdAudio.ModuleType type = Zenterix.MessageBus.CmdAudio.ModuleType.ROOM_TYPE)
        {
            Zenterix.MessageBus.CmdAudio.UnInitMediaModuleEvent init = new Zenterix.MessageBus.CmdAudio.UnInitMediaModuleEvent();
            init.iType = type;
            Zenterix.MessageBus.CommImpl.Impl.SendMessage(init);
        }
        //end 

        //供各个模块调用使用
        public static void Client2ModuleSDK<T>(long lUri, T data, Zenterix.MessageBus.CmdAudio.ModuleType type) where T : Wup.Jce.JceStruct
        {
            Zenterix.MessageBus.CmdAudio.Client2ModuleSDK msg = new Zenterix.MessageBus.CmdAudio.Client2ModuleSDK();
            msg.lUri = lUri;
            msg.iType = type;
            msg.vData = Wup.WupHelper.RespToBytes(data).ToList<System.Byte>();
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(msg);
        } // Client2ModuleSDK

        private static void _initVideoModuleAction()
        {
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdAudio.Client2ModuleSDK), (obj) =>
            {
                try
                {
                    if (obj is Zenterix.MessageBus.CmdAudio.Client2ModuleSDK)
                    {
                        Zenterix.MessageBus.CmdAudio.Client2ModuleSDK msg = obj as Zenterix.MessageBus.CmdAudio.Client2ModuleSDK;
                        switch(msg.lUri)
                        {
                            case 7:
                                ModulePlayerInterface.PlayerStatus state = Wup.WupHelper.ByteToResp<ModulePlayerInterface.PlayerStatus>(msg.vData.ToArray<System.Byte>());
                                Zenterix.MessageBus.CmdAudio.VideoState stateEvent = new Zenterix.MessageBus.CmdAudio.VideoState();
                                stateEvent.iState = state.status;
                                stateEvent.iType = msg.iType;
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(stateEvent);
                                break;
                        }
                        
                    }
                }
                catch
                {
                }
            });
        } // _initVideoModuleAction
        //操作播放模块

        public static void startVideo(string sStreamName, long lSid, long lTid, long lPid, long lUid, int iIsHEVCSupport, int bIsH265, bool bNeedVideo = true, int iStreamType = 0, string flvStreamName="", Zenterix.MessageBus.CmdAudio.ModuleType type = Zenterix.MessageBus.CmdAudio.ModuleType.ROOM_TYPE)
        {
            RalsaVel.VideoUpdateStreamEvent msg = new RalsaVel.VideoUpdateStreamEvent();
            msg.sStreamName = sStreamName;
            msg.iIsHEVCSupport = iIsHEVCSupport;
            msg.bIsH265 = bIsH265;
            msg.bNeedVideo = bNeedVideo;
            msg.iType = Convert.ToInt32(type);
            msg.lSid = lSid;
            msg.lTid = lTid;
            msg.lUid = lUid;
            msg.lPid = lPid;
            msg.iStreamType = iStreamType;
            msg.flvStreamName = flvStreamName;
            Client2ModuleSDK(6, msg, type);
        } // startVideo

        public static void pauseVideo(Zenterix.MessageBus.CmdAudio.ModuleType type = Zenterix.MessageBus.CmdAudio.ModuleType.ROOM_TYPE)
        {
            RalsaVel.VideoUpdatePlayerStatueEvent msg = new RalsaVel.VideoUpdatePlayerStatueEvent();
            msg.iStatue = 2;
            msg.iType = (int)type;
            Client2ModuleSDK(5, msg, type);
        } // pauseVideo

        public static void stopVideo(Zenterix.MessageBus.CmdAudio.ModuleType type = Zenterix.MessageBus.CmdAudio.ModuleType.ROOM_TYPE)
        {
            RalsaVel.VideoUpdatePlayerStatueEvent msg = new RalsaVel.VideoUpdatePlayerStatueEvent();
            msg.iStatue = 3;
            msg.iType = (int)type;
            Client2ModuleSDK(5, msg, type);
        }

        public static void exitVideo(Zenterix.MessageBus.CmdAudio.ModuleType type = Zenterix.MessageBus.CmdAudio.ModuleType.ROOM_TYPE)
        {
            RalsaVel.VideoUpdatePlayerStatueEvent msg = new RalsaVel.VideoUpdatePlayerStatueEvent();
            msg.iStatue = 4;
            msg.iType = (int)type;
            Client2ModuleSDK(5, msg, type);
        }

        public static void setVolume(int iVolume, Zenterix.MessageBus.CmdAudio.ModuleType type = Zenterix.MessageBus.CmdAudio.ModuleType.ROOM_TYPE)
        {
            RalsaVel.VideoUpdateVolumeEvent msg = new RalsaVel.VideoUpdateVolumeEvent();
            msg.iVolume = iVolume;
            msg.iType = (int)type;
            Client2ModuleSDK(4, msg, type);
        }

        public static void updateWnd(int iWnd, Zenterix.MessageBus.CmdAudio.ModuleType type = Zenterix.MessageBus.CmdAudio.ModuleType.ROOM_TYPE)
        {
            RalsaVel.VideoUpdatePlayerStatueEvent msg = new RalsaVel.VideoUpdatePlayerStatueEvent();
            msg.iStatue = iWnd;
            msg.iType = (int)type;
            Client2ModuleSDK(9, msg, type);
        }
    } // MediaInterface
}

namespace RalsaVel
{
    public enum Command2ModuleSDK
    {
        kSecUnloadMudule, // 0 -- 释放Module
        kSecUpdateMembersStreams, // 1 -- 更新房间所有人的音视频流
        kSecRemoveAllStream, // 2 -- 移除所有流
        kSecAudioOp, // 3 -- 更改音频参数
        kSecUpdateVolume, // 4 -- 视频播放器: 更改音量
        kSecUpdateVideoState, // 5 -- 视频播放器：更改状态{start,pause,stop,quit}
        kSecStartVideo, // 6 -- 视频播放器：播放视频
        kSecVideoState, // 7 -- 视频播放器：视频状态
        kSecUserVolume, // 8 -- 视频播放器：回调用户音量
        kSecUpdateWndInfo, // 9 -- 视频播放器：设置窗口句柄和位置
        kSecSpeakMode, // 10 -- 通话模式 (AudioInterface.setSpeakMode; no module of the code handles it)
    }

    // module --> taf, 具体事件下的子事件
    public enum Comnnad2Client
    {
        kVideoPlaying, // 0 -- 视频正在播放
        kNoVideoBuf, // 1 -- 视频播放器：视频拉到断流
        kNeedVpUpdate, // 2 -- 视频播放器：视频超时
        kInitState, // 3 -- 视频播放器：默认状态
        kUserVolume, // 4 -- 视频播放器：音量大小推送
        kPushStream, // 5 -- 视频播放器：视频推流推送
        kPullStream, // 6 -- 视频播放器：视频拉流推送
        kProcessExit, // 7 -- 视频播放器：主动退出
        // The names the Module generation's WatchVM reads the player's reports by, as JiaoYouRoom's reads 1 and 2
        // (no stream: the living info is asked again) and 3 (the audio setting is sent again).
        kComnnad2ClientAudioReceived = kNoVideoBuf,
        kComnnad2ClientVideoReceived = kNeedVpUpdate,
        kComnnad2ClientPlayerLoadStatus = kInitState,
    }
}

namespace ModulePlayerInterface
{
    public enum EventItem
    {
        STREAM_PARAM = 1, // 1 -- 参数
        WNDHANDLE_PARAM, // 2 -- 参数
        VOLUME_PARAM, // 3 -- 参数
        SET_PLAY_STATUS, // 4 -- 设置音视频进程播放状态
        PLAYER_STATUS, // 5 -- 推送状态格式

    }

    // type为 SET_PLAY_STATUS
    public enum PlayStatusEventItem
    {
        START = 1, // 1 -- 开始
        PAUSE, // 2 -- 暂停
        STOP, // 3 -- 停止
        EXIT, // 4 -- 推出
    }

    // type为 PLAYSTAUS
    public enum PlayerStatusEventItem
    {
        INIT_STATE, // 0 -- 初始状态
        ONLINE, // 1 -- 播放音视频
        NEED_VP_UPDATE, // 2 -- 音视频更新URL地址
        NO_VIDEO_BUF, // 3 -- 播放器视频卡顿
        USER_VOLUME,// 4 -- 音量大小推送
    }
}
