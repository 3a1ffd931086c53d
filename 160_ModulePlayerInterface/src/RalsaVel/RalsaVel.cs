/*
 * Static helpers that drive an external media module by message rather than by direct calls. Each
 * command builds a Jce-serialisable payload (AudioOp, stream info, player status, volume or a bare
 * DefaultStruct), serialises it to bytes and hands it to MediaModuleMgr.instance through
 * Client2ModuleSDK, tagged with a numeric URI, a module type and an audio or video flag. The audio
 * setters fill every field they are not changing with -1. The first init call also registers a
 * dispatcher handler that turns incoming URI 7 replies into VideoState messages, so play-status
 * replies are only translated after init has run once.
 */
namespace RalsaVel
{
    using System;
    using System.Text;
    using Wup.Jce;

    /// <summary>
    /// 通用的结果返回，用于返回操作的结果，H5web的暴露接口就是异步操作的返回异常
    /// </summary>
    public sealed class DefaultStruct : JceStruct
    {
        /// <summary>
        /// Holds the single result code; it starts at 0, so a freshly constructed DefaultStruct
        /// serialises as code 0.
        /// </summary>
        private Int32 _iCode = default;
        public Int32 iCode
        {
            get => _iCode;
            set { this._iCode = value; }
        }

        /// <summary>
        /// Jce tag 0 is the wire contract for iCode, so ReadFrom must read the same tag.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The current iCode is passed as the fallback and the field is marked not required.
            iCode = _is.Read(iCode, 0, false);
        }

        /// <summary>
        /// Writes a readable dump of iCode at the given indent level for debugging.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(iCode, "iCode");
        }
    }

}
namespace Zenterix.Jiaoyou.MediaModule.Interface
{
    using System;
    using System.Text;

    using RalsaVel;
    using Zenterix.MsgBus;
    using Wup;
    using System.Linq;
    using BelvaTra.Dispatcher;
    using Zenterix.MsgBus.JiaoyouMedia;
    using ModulePlayerInterface;
    
    /// <summary>
    /// Stateless apart from bInit; every public method is static and ends in a message to
    /// MediaModuleMgr.instance.
    /// </summary>
    public class MediaInterface
    {

        /// <summary>
        /// 自研特效-开播SDK设定参数
        /// </summary>
        /// <param name="iVoiceVolume">声音音量</param>
        /// <param name="iMicVolume">麦克风音量</param>
        /// <param name="bEnableKalaok">是否启用卡拉OK音效</param>
        public static void setPlayConfigParam(Int32 iVoiceVolume, Int32 iMicVolume, Boolean bEnableAEC, Boolean bEnableDenoise,
            Boolean bEnableMicEnchance, Boolean bEnableKalaok, int iKalaokStrengthen, ModuleType iRoomAudioType)
        {
            // Each boolean becomes 1 or 0, and every field is given a value, so unlike the
            // single-setting methods below none is left at -1.
            var audioOp = new AudioOp
            {
                iVolume = iVoiceVolume,
                iMaiVolume = iMicVolume,
                iDenoise = bEnableDenoise ? 1 : 0,
                iAEC = bEnableAEC ? 1 : 0,
                iMicEnhance = bEnableMicEnchance ? 1 : 0,
                iEnableKalaok = bEnableKalaok ? 1 : 0,
                iKalaokStrengthen = iKalaokStrengthen,
            };
            // All AudioOp commands share URI 3, and passing true sends them as audio.
            Client2ModuleSDK(3, audioOp, true, iRoomAudioType);
        }

        /// <summary>
        /// 调整当前直播麦克风设置
        /// </summary>
        /// <param name="iVolume">声音音量,-1表示不修改</param>
        public static void setPlayVolume(Int32 iVolume, ModuleType iRoomAudioType)
        {
            // Only iVolume carries the caller's value; all six other fields are -1, so the module
            // keeps their current settings.
            var audioOp = new AudioOp
            {
                iVolume = iVolume,
                iMaiVolume = -1,
                iDenoise = -1,
                iAEC = -1,
                iMicEnhance = -1,
                iEnableKalaok = -1,
                iKalaokStrengthen = -1
            };
            Client2ModuleSDK(3, audioOp, true, iRoomAudioType);
        }

        /// <summary>
        /// 调整当前直播麦克风设置
        /// </summary>
        /// <param name="iVolume">麦克风音量,-1表示不修改</param>
        public static void setMicVolume(Int32 iVolume, ModuleType iRoomAudioType)
        {
            // Same shape as setPlayVolume, but only iMaiVolume is taken from the argument.
            var audioOp = new AudioOp
            {
                iVolume = -1,
                iMaiVolume = iVolume,
                iDenoise = -1,
                iAEC = -1,
                iMicEnhance = -1,
                iEnableKalaok = -1,
                iKalaokStrengthen = -1
            };
            Client2ModuleSDK(3, audioOp, true, iRoomAudioType);;
        }

        /// <summary>
        /// 调整当前直播麦克风设置
        /// </summary>
        public static void setEnableAEC(Boolean bEnable, ModuleType iRoomAudioType)
        {
            // Only iAEC changes, as 1 for true or 0 for false.
            var audioOp = new AudioOp
            {
                iVolume = -1,
                iMaiVolume = -1,
                iDenoise = -1,
                iAEC = bEnable ? 1 : 0,
                iMicEnhance = -1,
                iEnableKalaok = -1,
                iKalaokStrengthen = -1,
            };
            Client2ModuleSDK(3, audioOp, true, iRoomAudioType);
        }

        /// <summary>
        /// 调整当前直播麦克风设置
        /// </summary>
        public static void setEnableDenoise(Boolean bEnable, ModuleType iRoomAudioType)
        {
            // Only iDenoise changes, encoded 1 or 0.
            var audioOp = new AudioOp
            {
                iVolume = -1,
                iMaiVolume = -1,
                iDenoise = bEnable ? 1 : 0,
                iAEC = -1,
                iMicEnhance = -1,
                iEnableKalaok = -1,
                iKalaokStrengthen = -1,
            };
            Client2ModuleSDK(3, audioOp, true, iRoomAudioType);
        }

        /// <summary>
        /// 调整当前直播麦克风设置
        /// </summary>
        public static void setEnableMicEnhance(Boolean bEnable, ModuleType iRoomAudioType)
        {
            // Only iMicEnhance changes, encoded 1 or 0.
            var audioOp = new AudioOp {
                iVolume = -1,
                iMaiVolume = -1,
                iDenoise = -1,
                iAEC = -1,
                iMicEnhance = bEnable ? 1 : 0,
                iEnableKalaok = -1,
                iKalaokStrengthen = -1
            };
            Client2ModuleSDK(3, audioOp, true, iRoomAudioType);
        }

        /// <summary>
        /// 调整当前直播麦克风设置
        /// </summary>
        public static void setEnableKalaok(Boolean bEnable, ModuleType iRoomAudioType)
        {
            // Only iEnableKalaok changes, encoded 1 or 0.
            var audioOp = new AudioOp
            {
                iVolume = -1,
                iMaiVolume = -1,
                iDenoise = -1,
                iAEC = -1,
                iMicEnhance = -1,
                iEnableKalaok = bEnable ? 1 : 0,
                iKalaokStrengthen = -1,
            };
            Client2ModuleSDK(3, audioOp, true, iRoomAudioType);
        }

        /// <summary>
        /// Passes the integer through unchecked into iKalaokStrengthen and sends -1 for everything
        /// else.
        /// </summary>
        public static void setKalaokStrengthen(int kalaokStrengthen, ModuleType iRoomAudioType)
        {
            var audioOp = new AudioOp
            {
                iVolume = -1,
                iMaiVolume = -1,
                iDenoise = -1,
                iAEC = -1,
                iMicEnhance = -1,
                iEnableKalaok = -1,
                iKalaokStrengthen = kalaokStrengthen,
            };
            Client2ModuleSDK(3, audioOp, true, iRoomAudioType);
        }

        

        /// <summary>
        /// 开始直播
        /// </summary>
        /// <param name="infos">推流信息</param>
        public static void beginStreams(MoreStreamsInfo infos, ModuleType iRoomAudioType)
        {
            // The stream description goes out whole under URI 1.
            Client2ModuleSDK(1, infos, true, iRoomAudioType);
        }

        /// <summary>
        /// 停止更新推流，推出直播间推荐调用
        /// </summary>
        public static void stopAllStream(ModuleType iRoomAudioType)
        {
           // URI 2 needs no fields, so an empty DefaultStruct is sent, which serialises only iCode
           // 0.
           var data = new DefaultStruct();
            Client2ModuleSDK(2, data, true, iRoomAudioType);
        }


        /// <summary>
        /// Set by the first init and never cleared, not even by unInit, so the dispatcher handler
        /// is registered at most once per process.
        /// </summary>
        private static bool bInit = false;
        
        /// <summary>
        /// 创建直播间的声聊媒体模块
        /// </summary>
        public static void init(long lPid, long lTid, long lSid, long lUid, bool bIsTestEvr, int iSoundVolume, int hWnd = 0, int ix = 0, int iy = 0, int iw = 0, int ih = 0, int iAppId = 66, Zenterix.MsgBus.JiaoyouMedia.ModuleType type = 0)
        {
            // Later init calls skip registration but still send their own InitMediaModuleEvent.
            if (false == bInit)
            {
                bInit = true;
                _initVideoModuleAction();
            }

            

            // The window rectangle defaults to all zeros when hWnd and ix to ih are omitted, and
            // type is copied into both the event and its nested window event.
            var o = new Zenterix.MsgBus.JiaoyouMedia.InitMediaModuleEvent
            {   
                appid = iAppId,
                bIsTestEvr = bIsTestEvr,
                iSoundVolume =iSoundVolume,
                iType = type,
                lPid = lPid,
                lSid = lSid,
                lTid = lTid,
                lUid = lUid,
                wndEvent = new UpdateWndEvent()
                {
                    iHWnd = hWnd,
                    h = ih,
                    iType = type,
                    w = iw,
                    x = ix,
                    y = iy,
                },

            };
           
            // If no manager instance exists, nothing is sent and no error is raised, although
            // bInit has already been set.
            MediaModuleMgr.instance?.initMedialModule(o);
        }

        /// <summary>
        /// 销毁直播间的声聊媒体模块
        /// </summary>
        public static void unInit(Zenterix.MsgBus.JiaoyouMedia.ModuleType type = 0)
        {
            // Carries only the module type; the registered dispatcher handler stays in place
            // afterwards.
            var o = new Zenterix.MsgBus.JiaoyouMedia.UnInitMediaModuleEvent
            {
                iType = type
            };
            
            MediaModuleMgr.instance?.unInitMediaMudle(o);
        }

        // 为了兼容SDK文档和SDK demo原始代码
        public static void Client2ModuleSDK<T>(long lUri, T data, bool bisAudio, Zenterix.MsgBus.JiaoyouMedia.ModuleType type)
        {
            // Serialises any payload to bytes with WupHelper.RespToBytes, then copies them into a
            // list for vData. For example, setVolume(50, type) arrives here with lUri 4, a
            // VideoUpdateVolumeEvent and bisAudio false.
            var obj = new  Zenterix.MsgBus.JiaoyouMedia.Client2ModuleSDK
            {
                lUri = lUri,
                iType = type,
                vData = Wup.WupHelper.RespToBytes(data).ToList(),
            };
            
            // The audio flag is passed beside the message and is not stored in it.
            MediaModuleMgr.instance?.Client2ModuleSDK(obj, bisAudio);
        }

        /// <summary>
        /// 退出指定房间
        /// </summary>
        public static void ExitRoom(Zenterix.MsgBus.JiaoyouMedia.ModuleType type)
        {
            // Unlike the other commands, this calls the manager directly instead of building a URI
            // message.
            MediaModuleMgr.instance?.ExitRoom(type);
        }

        private static void _initVideoModuleAction()
        {
            // The handler is keyed by the type-name string of Client2ModuleSDK, so replies come
            // back as the same message type used for outgoing commands.
            ThDispatcher.Current.Register(typeof(Zenterix.MsgBus.JiaoyouMedia.Client2ModuleSDK).ToString(), (obj) =>
              {
                  // Any exception thrown while decoding or posting is caught and dropped, so a
                  // payload that cannot be decoded produces no VideoState.
                  try
                  {
                      // Objects of any other type reaching this key are ignored.
                      if (obj is Zenterix.MsgBus.JiaoyouMedia.Client2ModuleSDK)
                      {
                          var ntfSystem = obj as Zenterix.MsgBus.JiaoyouMedia.Client2ModuleSDK;

                          // Messages with any URI other than 7 are ignored here.
                          if (ntfSystem.lUri == 7) // EVENT_URI_CLIENT2MODULE_QUERY_PLAY_STATUS_RESPONSE
                          {
                              // vData is turned back into an array and decoded as PlayerStatus,
                              // the reverse of the serialisation done in Client2ModuleSDK.
                              var playStatue =
                                  Wup.WupHelper.ByteToResp<ModulePlayerInterface.PlayerStatus>(
                                      ntfSystem.vData.ToArray());
                              // Copying iType lets listeners tell which module the status belongs
                              // to.
                              var msg = new Zenterix.MsgBus.JiaoyouMedia.VideoState();
                              msg.iState = playStatue.status;
                              msg.iType = ntfSystem.iType;

                              // The result is re-posted on the dispatcher instead of being
                              // returned to the caller.
                              ThDispatcher.Current.PostMessage(msg);
                          }

                      }
                  }
                  catch
                  {

                  }
              });
        }



        /// <summary>
        /// 开始播放流（enum PlayerStatue PS_PLAYER_STATUE_START）
        /// </summary>
        /// <param name="sStreamName">Player的流名</param>
        /// <param name="bNeedVideo">是否需要视频,默认需要,如果该处进flv则置0</param>
        public static void startVideo(string sStreamName, long lSid, long lTid, long lPid, long lUid, int iIsHEVCSupport, int bIsH265, bool bNeedVideo = true, int iStreamType = 0, string flvStreamName = "", Zenterix.MsgBus.JiaoyouMedia.ModuleType type = 0)
        {

            // The module type goes out twice: cast to int inside the payload and as the enum on
            // the message. flvStreamName defaults to an empty string.
            var updateStreamEvent = new RalsaVel.VideoUpdateStreamEvent
            {
                sStreamName = sStreamName,
                iIsHEVCSupport = iIsHEVCSupport,
                bIsH265 = bIsH265,
                bNeedVideo = bNeedVideo,
                iType = (int)type,
                lSid = lSid,
                lTid = lTid,
                lUid = lUid,
                lPid = lPid,
                iStreamType = iStreamType,
                flvStreamName = flvStreamName
            };
            // URI 6 with the video flag false, like every player command below.
            Client2ModuleSDK(6, updateStreamEvent, false, type);
        }



        /// <summary>
        /// 暂停播放
        /// </summary>
        public static void pauseVideo(Zenterix.MsgBus.JiaoyouMedia.ModuleType type = 0)
        {
            // Pause, stop and exit all use URI 5 and differ only in iStatue: 2, 3 and 4.
            var updateStatueEvent = new RalsaVel.VideoUpdatePlayerStatueEvent();
            updateStatueEvent.iStatue = 2;
            updateStatueEvent.iType = (int)type;
            Client2ModuleSDK(5, updateStatueEvent, false, type);
        }


        /// <summary>
        /// 停止播放
        /// </summary>
        public static void stopVideo(Zenterix.MsgBus.JiaoyouMedia.ModuleType type = 0)
        {
            var updateStatueEvent = new RalsaVel.VideoUpdatePlayerStatueEvent();
            // Status 3 under URI 5.
            updateStatueEvent.iStatue = 3;
            updateStatueEvent.iType = (int)type;
            Client2ModuleSDK(5, updateStatueEvent, false, type);
        }

        /// <summary>
        /// 停止播放
        /// </summary>
        public static void exitVideo(Zenterix.MsgBus.JiaoyouMedia.ModuleType type = 0)
        {
            var updateStatueEvent = new RalsaVel.VideoUpdatePlayerStatueEvent();
            // Status 4 under URI 5.
            updateStatueEvent.iStatue = 4;
            updateStatueEvent.iType = (int)type;
            Client2ModuleSDK(5, updateStatueEvent, false, type);
        }

        /// <summary>
        /// 设置音量
        /// </summary>
        public static void setVolume(Int32 iVolume, Zenterix.MsgBus.JiaoyouMedia.ModuleType type = 0)
        {
            // This player volume uses URI 4, separate from setPlayVolume, which sends an AudioOp
            // under URI 3.
            var updateStatueEvent = new RalsaVel.VideoUpdateVolumeEvent();
            updateStatueEvent.iVolume = iVolume;
            updateStatueEvent.iType = (int)type;
            Client2ModuleSDK(4, updateStatueEvent, false, type);
        }

        /// <summary>
        /// 更新窗口
        /// </summary>
        public static void updateWnd(Int32 iWnd, Zenterix.MsgBus.JiaoyouMedia.ModuleType type = 0)
        {
            // The window value travels in the iStatue field, and URI 9 tells it apart from the
            // status changes sent under URI 5.
            var updateStatueEvent = new RalsaVel.VideoUpdatePlayerStatueEvent();
            updateStatueEvent.iStatue = iWnd;
            updateStatueEvent.iType = (int)type;
            Client2ModuleSDK(9, updateStatueEvent, false, type);
        }

    }



}
