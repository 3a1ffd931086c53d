using System.Collections.Generic;
using System.Linq;
using BelvaTra.Dispatcher;
using Zenterix.MessageBus;
using CmdAudio = Zenterix.MessageBus.CmdAudio;
using JiaoyouMedia = Zenterix.MsgBus.JiaoyouMedia;

namespace Zenterix.Jiaoyou.MediaModule
{
    /// <summary>
    /// The later MediaInterface (RalsaVel.cs) hands its messages to the manager; they go on the bus as the CmdAudio
    /// messages the manager's handlers take, with the module type of the same room kind (the modules are keyed by it).
    /// The module's reports go back to the room that opened it as JiaoyouMedia.ModuleSDK2Client on ThDispatcher, where
    /// that generation's WatchVM listens.
    /// </summary>
    partial class MediaModuleMgr
    {
        public static MediaModuleMgr instance { get; private set; }

        private readonly Dictionary<CmdAudio.ModuleType, JiaoyouMedia.ModuleType> _roomTypes = new Dictionary<CmdAudio.ModuleType, JiaoyouMedia.ModuleType>();
        private bool _bReportsHandedOn = false;

        private static CmdAudio.ModuleType _audioType(JiaoyouMedia.ModuleType type)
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

        public void initMedialModule(JiaoyouMedia.InitMediaModuleEvent o)
        {
            var init = new CmdAudio.InitMediaModuleEvent
            {
                appid = o.appid,
                bIsTestEvr = o.bIsTestEvr,
                iSoundVolume = o.iSoundVolume,
                iType = _audioType(o.iType),
                lPid = o.lPid,
                lSid = o.lSid,
                lTid = o.lTid,
                lUid = o.lUid,
                wndEvent = new CmdAudio.UpdateWndEvent
                {
                    iHWnd = o.wndEvent.iHWnd,
                    h = o.wndEvent.h,
                    iType = _audioType(o.wndEvent.iType),
                    w = o.wndEvent.w,
                    x = o.wndEvent.x,
                    y = o.wndEvent.y,
                },
            };
            lock (_roomTypes)
            {
                _roomTypes[init.iType] = o.iType;
                if (!_bReportsHandedOn)
                {
                    _bReportsHandedOn = true;
                    CommImpl.Impl.Register(typeof(CmdAudio.ModuleSDK2Client), _handOnReport);
                }
            }
            CommImpl.Impl.SendMessage(init);
        }

        public void unInitMediaMudle(JiaoyouMedia.UnInitMediaModuleEvent o)
        {
            lock (_roomTypes)
            {
                _roomTypes.Remove(_audioType(o.iType));
            }
            CommImpl.Impl.SendMessage(new CmdAudio.UnInitMediaModuleEvent { iType = _audioType(o.iType) });
        }

        private void _handOnReport(object obj)
        {
            var report = obj as CmdAudio.ModuleSDK2Client;
            JiaoyouMedia.ModuleType type;
            lock (_roomTypes)
            {
                if (report == null || !_roomTypes.TryGetValue(report.iType, out type))
                    return;
            }
            object data = report.objData;
            if (data is CmdAudio.UserVoiceVolume volume)
                data = new JiaoyouMedia.UserVoiceVolume { iType = type, lUid = volume.lUid, iVolume = volume.iVolume };
            else if (data is CmdAudio.PushStreamState state)
                data = new JiaoyouMedia.PushStreamState { iType = type, lUid = state.lUid, iState = state.iState, sStreamName = state.sStreamName };
            ThDispatcher.Current.PostMessage(new JiaoyouMedia.ModuleSDK2Client { iType = type, lUri = report.lUri, objData = data });
        }

        /// <summary>
        /// The module hands every command to both its audio and its video side, each taking only its own uris.
        /// </summary>
        public void Client2ModuleSDK(JiaoyouMedia.Client2ModuleSDK o, bool bIsAudio)
        {
            CommImpl.Impl.PostMessage(new CmdAudio.Client2ModuleSDK { iType = _audioType(o.iType), lUri = o.lUri, vData = o.vData });
        }

        /// <summary>
        /// Leaving the room drops its streams (uri 2, as stopAllStream sends it); the module itself stays until unInit.
        /// </summary>
        public void ExitRoom(JiaoyouMedia.ModuleType type)
        {
            var data = Wup.WupHelper.RespToBytes(new RalsaVel.DefaultStruct()).ToList();
            CommImpl.Impl.PostMessage(new CmdAudio.Client2ModuleSDK { iType = _audioType(type), lUri = 2, vData = data });
        }
    }
}
