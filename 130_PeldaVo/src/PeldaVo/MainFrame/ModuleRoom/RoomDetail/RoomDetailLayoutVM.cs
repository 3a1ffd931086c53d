using PeldaVo.Base;
using PeldaVo.Base.Communicate;
using PeldaVo.Base.Protocal.Business;
using PeldaVo.Base.Room;
using PeldaVo.Base.User;
using PeldaVo.MainFrame.Module.DataInfo;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using CYLANIA;
using System;
using System.Collections.Generic;
using Wup;
using Wup.Jce;

namespace PeldaVo.MainFrame.ModuleRoom.RoomDetail
{
    /// <summary>
    /// The room that RoomDetailLayout shows. Entering (EnterRoomNotice, posted once RoomService holds the
    /// room) starts the pane of the room's type, then posts LoadTypeRoomContent, on which the pane and the
    /// member panel load the room. Leaving (ExitRoom on the bus, or the lobby's "Room"/"ExitRoom" call)
    /// tells the server, stops the pane and posts ExitRoomNotice. While in a room the heartbeat goes out
    /// every RoomService.iHeartBeatInterval seconds (the join's iHeartbeatFreq).
    /// </summary>
    public class RoomDetailLayoutVM : ViewModelBase
    {
        /// <summary>
        /// Set by the view: places the pane's GetUIControl() (null: no pane), then posts the room content by
        /// the action given, once the pane is on screen.
        /// </summary>
        public Action<IPlugin, Action> ShowLayout { get; set; }

        private readonly PluginsManager pluginsManager_ = new PluginsManager();
        private readonly MsgBusImpl msgBusImpl_ = new MsgBusImpl();
        private readonly System.Timers.Timer heartBeatTimer_ = new System.Timers.Timer();
        private readonly HashSet<IPlugin> vShownPanes_ = new HashSet<IPlugin>();

        public RoomDetailLayoutVM()
        {
            try
            {
                msgBusImpl_.vRegisters = new List<string>
                {
                    typeof(EnterRoomNotice).ToString(),
                    typeof(ExitRoom).ToString(),
                };
                msgBusImpl_.InvokeBusRecv = OnBuscRecvMsg;
                msgBusImpl_.RegiserMsg();
                heartBeatTimer_.Elapsed += (sender, e) => SendHeartBeat();

                // The lobby leaves the room this way before entering another, and enters once this answers true.
                InterfaceService.Instance.RegisterInterface("Room", "ExitRoom",
                    args => new KeyValuePair<EInterfaceErrorCode, object>(EInterfaceErrorCode.SUCCESS, ExitRoom()));
            }
            catch
            {
            }
        }

        private void OnBuscRecvMsg(JceStruct jce, IMsgBus bus)
        {
            try
            {
                if (jce.GetType().ToString() == typeof(EnterRoomNotice).ToString())
                {
                    var enter = WupHelper.JceToResp<EnterRoomNotice>(jce);
                    var content = new LoadTypeRoomContent { sRoomId = enter.sRoomId, iRoomType = RoomService.Instance.iRoomType };
                    var plugin = pluginsManager_.LoadPlugins(content.iRoomType);
                    // The bus hands a notice to the receivers it had when posted: a pane created for this one gets it now.
                    bool bNewPane = plugin != null && vShownPanes_.Add(plugin);
                    ShowLayout?.Invoke(plugin, () =>
                    {
                        if (bNewPane)
                            msgBusImpl_.PostMsg(enter, MsgBusCrossMode.Local);
                        msgBusImpl_.PostMsg(content);
                    });
                    if (RoomService.Instance.iHeartBeatInterval > 0)
                    {
                        heartBeatTimer_.Interval = RoomService.Instance.iHeartBeatInterval * 1000;
                        heartBeatTimer_.Start();
                    }
                }
                else if (jce.GetType().ToString() == typeof(ExitRoom).ToString())
                {
                    ExitRoom();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The room id is cleared after ExitRoomNotice, so its receivers still read the room left; an empty
        /// id then means the user is in no room.
        /// </summary>
        private bool ExitRoom()
        {
            LogUtils.Log("MainFrame", "RoomDetailLayoutVM: exit room " + RoomService.Instance.sRoomId);
            heartBeatTimer_.Stop();
            ReqApis.ExitRoom(new LeaveChatRoomReq
            {
                tId = UserService.Instance.BizUserId(),
                sAppId = AppService.Instance.sAppId,
                sRoomId = RoomService.Instance.sRoomId,
            });
            pluginsManager_.ClosePlugins();
            msgBusImpl_.PostMsg(new ExitRoomNotice());
            RoomService.Instance.sRoomId = "";
            return true;
        }

        private void SendHeartBeat()
        {
            ReqApis.InRoomHeartBeat(new ChatRoomHeartbeatReq
            {
                tId = UserService.Instance.BizUserId(),
                sAppId = AppService.Instance.sAppId,
                sRoomId = RoomService.Instance.sRoomId,
            });
        }
    }
}
