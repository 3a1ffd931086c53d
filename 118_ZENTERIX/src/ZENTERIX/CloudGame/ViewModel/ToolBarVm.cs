/*
 * View model behind the cloud-game toolbar. It keeps the room owner's queue of pending play
 * requests and the list of current players, and it holds the latest game show and run info. Pushes
 * arrive through BusinessPush, which routes cloud-game and base audio-room notices to handlers,
 * and through a message bus that reacts to entering and leaving a room. Handlers that change bound
 * collections first re-run themselves on the UI thread. Room-info updates fill _gameShowInfo and
 * the player list, and the agree command reads both to decide which player gives up control before
 * an applicant is put on the mic.
 */
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using PeldaVo.Base.Protocal.Business;
using PeldaVo.Base.Communicate;
using PeldaVo.Base.Room;
using PeldaVo.Base.User;
using PeldaVo.Base.UI;
using PeldaVo.Base.Utility;
using Zenterix.CloudGame.Interface;
using Zenterix.CloudGame.Module.Toolbar;
using Zenterix.CloudGame.Utility;
using Zenterix.CloudGame.CustomTaf;
using Zenterix.CloudGame.ViewModel.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using WupJce = Wup.Jce; // 因为和.net类库有命名冲突，固此加上命名空间

namespace Zenterix.CloudGame.ViewModel
{
    /// <summary>
    /// 游戏工具条
    /// </summary>
    class ToolBarVm : ViewModelBase, IComponent
    {
        #region 内部类
        /// <summary>
        /// Subscribes the toolbar to room exit and enter notices; the registered keys are full type
        /// names, which _onMsgRecv compares against the incoming struct's type name.
        /// </summary>
        private class MsgBusImpl : BaseMsgBus
        {
            #region 覆盖
            public override List<string> AllRegisters()
            {
                return new List<string>
                {
                    typeof(ExitRoomNotice).ToString(),
                    typeof(EnterRoomNotice).ToString(),
                };
            }
            #endregion
        }
        #endregion
        #region 对外接口
        /// <summary>
        /// Answers only to this class's full type name and returns null for every other name;
        /// _queryInterface adds the injected fallback.
        /// </summary>
        public IComponent QueryInterface(string name)
        {
            if (name != typeof(ToolBarVm).ToString()) return null;
            return this;
        }


        /// <summary>
        /// Returns the grid given to the constructor and ignores param.
        /// </summary>
        public FrameworkElement GetHostView(object param)
        {
            return _host;
        }

        public void ServerPush(CYLANIA.CommChatRoomNotice notice)
        {
        }

        /// <summary>
        /// Routes by iType: 2 goes to the cloud-game protocol handler and 0 to the base audio-room
        /// handler, and any other type is dropped. Both handlers decode vData as an
        /// AudioRoomBaseNotice.
        /// </summary>
        public void BusinessPush(ZENTERIX.ObroNiaClientCommNotice notice)
        {
            //cloud game msg
            if (2 == notice.iType)
            {
                _onRecvCloudGameMsg(notice.vData);
            }
            else if (notice.iType == 0)
            {
                _onRecvBaseMsg(notice.vData);
            }
        }
        #endregion
        #region property
        /// <summary>
        /// 申请游戏列表
        /// </summary>
        public ObservableCollection<ApplyGameListItem> ApplyGameList
        {
            get { return _applyGameList; }
            // Set raises change notification, which matters because the cancel, refuse and agree
            // paths replace the whole collection instead of editing it.
            set { Set(ref _applyGameList,value); }
        }
        /// <summary>
        /// 当前游戏玩家列表
        /// </summary>
        public ObservableCollection<CurPlayerInfo> CurrentPlayerList
        {
            get { return _currentPlayerList; }
            set
            {
                // Room-info and mic-cancel handlers assign through this setter so bindings see the
                // new list.
                Set(ref _currentPlayerList,value);
            }
        }

        /// <summary>
        /// 是否是房主
        /// </summary>
        public bool IsRoomOwner
        {
            get { return _isRoomOwner; }
            // Recomputed on every EnterRoomNotice; it gates apply-request handling and sets
            // bShowBtn on player rows.
            set { Set(ref _isRoomOwner, value); }
        }

        /// <summary>
        /// 游戏音量( 仅房主端可用)
        /// </summary>
        public int GameVol
        {
            // Starts at 50 and is only stored and notified in the code shown here.
            get { return _gameVol; }
            set
            {
                Set(ref _gameVol,value);
            }
        }

        private RoomService RoomInstance
        {
            get { return RoomService.Instance; }
        }


        private UserService UserInstance
        {
            get { return UserService.Instance; }
        }

        private bool _isRoomOwner;

        private ObservableCollection<ApplyGameListItem> _applyGameList = new ObservableCollection<ApplyGameListItem>();
        private ObservableCollection<CurPlayerInfo> _currentPlayerList = new ObservableCollection<CurPlayerInfo>();
        /// <summary>
        /// Player vector from the last room-info update that rebuilt the list; it is null until
        /// then and is compared with _comparer to skip rebuilding an unchanged list.
        /// </summary>
        private List<PlayerInfo> _lastPlayerInfos;
        /// <summary>
        /// Decides whether an incoming player vector equals _lastPlayerInfos, with
        /// PlayerInfoComparer judging each element.
        /// </summary>
        private readonly MultiSetComparer<PlayerInfo> _comparer;
        private int _gameVol = 50;
        /// <summary>
        /// Null until the first room-info update; the agree command refuses to run while it is
        /// null.
        /// </summary>
        private GameShowInfo _gameShowInfo;
        private GameRunInfo _gameRunInfo;
        #endregion
        #region ctor
        /// <summary>
        /// Builds the comparer and attaches the bus receive handler before RegiserMsg, so the
        /// handler is in place once registration happens.
        /// </summary>
        internal ToolBarVm(Grid host,FnQueryInterface fn)
        {
            _host = host;
            _pFnQueryInterface = fn;
            _comparer = new MultiSetComparer<PlayerInfo>(new PlayerInfoComparer());
            _msgBus.InvokeBusRecv = (jce, msgBus) => _onMsgRecv(jce, msgBus);
            _msgBus.RegiserMsg();
        }
        #endregion
        #region 消息总线
        private readonly MsgBusImpl _msgBus = new MsgBusImpl();

        /// <summary>
        /// Bus notices are matched by type-name string and handled on the UI thread because they
        /// change bound collections; any exception is logged and not rethrown.
        /// </summary>
        private void _onMsgRecv(WupJce.JceStruct jce, IMsgBus msgBus)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (jce.GetType().ToString() == typeof(ExitRoomNotice).ToString())
                    {
                        // Leaving a room empties both lists and the cached player vector, so the
                        // next room starts clean and its first non-empty player vector is not
                        // skipped as unchanged.
                        ApplyGameList.Clear();
                        CurrentPlayerList.Clear();
                        _lastPlayerInfos?.Clear();

                        _msgBus.ClearCache();
                    }
                    else if (jce.GetType().ToString() == typeof(EnterRoomNotice).ToString())
                    {
                        // The owner gets LoadGiftBar(null), while every other user gets the host
                        // grid's children passed in.
                        IsRoomOwner = RoomInstance.IsRoomOwner(UserInstance.UserId().lUid);
                        if (IsRoomOwner)
                        {
                            UIService.Instance.LoadGiftBar(null);
                        }
                        else
                        {
                            UIService.Instance.LoadGiftBar(_host.Children);
                        }
                        // After entering, posts a logged-in state change that carries the current
                        // user's uid on the same bus.
                        var bytes = new LoginStateChangeNotcie()
                        {
                            bLogined = true,
                            lUid = UserService.Instance.UserId().lUid
                        };

                        _msgBus.PostMsg(bytes);

                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            });
        }
        #endregion
        #region 辅助函数
        /// <summary>
        /// Looks up a component on this object first and then through the injected function; it
        /// returns null when neither has one.
        /// </summary>
        private IComponent _queryInterface(string name)
        {
            var res = QueryInterface(name);
            if (null != res) return res;
            if (null != _pFnQueryInterface)
            {
                return _pFnQueryInterface(name);
            }

            return null;
        }

        /// <summary>
        /// The decoded StopCloudGame is used only to check that the payload decodes; a successful
        /// decode clears both lists and the cached player vector.
        /// </summary>
        private void _onRoomStopGame(List<byte> bytes)
        {
            try
            {
                // Off the UI thread the method queues itself there with the same bytes and returns
                // at once.
                if (!Helper.CheckMainAccess())
                {
                    Helper.InvokeOnUIAsync(() => { _onRoomStopGame(bytes); });
                    return;
                }
                var res = Wup.WupHelper.ByteToResp<StopCloudGame>(bytes.ToArray());
                if (null == res) return;

                ApplyGameList.Clear();
                CurrentPlayerList.Clear();
                _lastPlayerInfos?.Clear();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void _onGameApplyReq(List<byte> bytes)
        {
            try
            {
                if (!Helper.CheckMainAccess())
                {
                    Helper.InvokeOnUIAsync(() => { _onGameApplyReq(bytes); });
                    return;
                }

                // Only the room owner keeps a request queue; other clients ignore these requests.
                if (!IsRoomOwner) return;

                var req = Wup.WupHelper.ByteToResp<GameApplyReq>(bytes.ToArray());
                if (null == req)
                {
                    LogHelper.LogError("decode failed.");
                    return;
                }

                // Requests are unique per uid: if uid 42 is already queued, a second request from
                // 42 is logged and dropped, and the first entry is kept.
                if( ApplyGameList.Any(vm=>vm.lUid==req.lUid))
                {
                    LogHelper.LogInfo($"uid:{req.lUid} already in the request list.");
                    return;
                }

                ApplyGameList.Add(new ApplyGameListItem
                {
                    sAvatarUri = req.sAvatar,
                    sNick = req.sNick,
                    lUid = req.lUid,
                    sStreamName = req.sAudioStreamName
                });
                LogHelper.LogInfo($"recv game apply req. uid:{req.lUid},room-id:{RoomInstance.sRoomId},stream:{req.sAudioStreamName}");

            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void _onGameCancelApplyReq(List<byte> bytes)
        {
            // This thread check sits outside the try, so anything it throws is not caught here.
            if (!Helper.CheckMainAccess())
            {
                Helper.InvokeOnUIAsync(() => { _onGameCancelApplyReq(bytes); });
                return;
            }

            if (!IsRoomOwner) return;

            try
            {
                var req = Wup.WupHelper.ByteToResp<GameCancelApplyReq>(bytes.ToArray());
                if (null == req)
                {
                    LogHelper.LogError("req is null.");
                    return;
                }

                LogHelper.LogInfo($"remove apply game request uid:{req.lUid}");

                // Rebuilds a filtered copy and assigns it through the property, so [1, 2, 3] with
                // a cancel for 2 becomes a new list [1, 3]; an unknown uid leaves an equal copy.
                ApplyGameList = new ObservableCollection<ApplyGameListItem>
                                (from it in ApplyGameList where it.lUid != req.lUid select it);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

        }

        private void _onRoomInfoUpdate( List<byte> bytes)
        {
            try
            {
                if (!Helper.CheckMainAccess())
                {
                    Helper.InvokeOnUIAsync(() => { _onRoomInfoUpdate(bytes); });
                    return;
                }


                var info = Wup.WupHelper.ByteToResp<UpdateRoomInfo>(bytes.ToArray());
                if (null == info)
                {
                    LogHelper.LogError("info is null.");
                    return;
                }


                // Show and run info are stored on every decoded update, even when the player
                // vector is null.
                _gameShowInfo = info.tGameShowInfo;
                _gameRunInfo = info.tGameRunInfo;

                if (null != info.vInfos)
                {
                    // An unchanged vector returns early and keeps the existing rows; otherwise the
                    // new vector is cached by reference.
                    if (_comparer.Equals(info.vInfos, _lastPlayerInfos)) return;
                    _lastPlayerInfos = info.vInfos;
                    var tmpl = new ObservableCollection<CurPlayerInfo>();
                    foreach (var it in info.vInfos)
                    {
                        tmpl.Add(new CurPlayerInfo()
                        {
                            lUid = it.lUid,
                            sNick = it.sNick,
                            sAvatar = it.sAvatar,
                            bShowBtn = IsRoomOwner && it.lUid != RoomInstance.lOwnerUid,
                            ePlayerType = it.ePlayerType
                        });
                        LogHelper.LogInfo($"current player uid:{it.lUid}");
                    }

                    // The whole collection is replaced, so bindings see one change instead of one
                    // per added row.
                    CurrentPlayerList = new ObservableCollection<CurPlayerInfo>(tmpl);
                }
                else
                {
                    LogHelper.LogError("info.vInfos is null");
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 收回游戏控制权
        /// </summary>
        /// <param name="uid"></param>
        internal void RecycleControl(long uid, RecycleControl.eSource from)
        {
            try
            {
                // The play view model is fetched up front but only used when the uid is not the
                // owner. For a non-owner, a RecycleControl request carrying the uid and source
                // goes through GamePlayViewModel. For the owner, no request is sent; the local
                // game view drops to NoControl and a message box without a cancel button is shown.
                var v = _getPlayViewModel();
                if (!RoomInstance.IsRoomOwner(uid))
                {
                    LogHelper.LogInfo($"recycle uid:{uid},room-id:{_gameRunInfo?.RoomId}");
                    var req = new RecycleControl()
                    {
                        lUid = uid,
                        eFrom = from,
                    };
                    v.RecycleUser(req);
                }
                else
                {
                    var vm = _getGameViewModel();
                    vm.ControlState = GameControlState.NoControl;
                    LogHelper.LogInfo("owner lost control.");
                    MessageBoxVM.Instance.ShowMsgBox(new MsgBoxOption()
                    {
                        MsgText="你已经交出游戏控制权",
                        CancelVisible = false,
                    });
                    
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        #endregion
        #region 成员函数
        /// <summary>
        /// 拒绝全部
        /// </summary>
        public void RefuseAllGameApply()
        {
            // Runs on the UI thread, sends every queued applicant the same empty
            // RefuseGameApplyNotice and then clears the queue; with an empty queue it only logs.
            Helper.InvokeOnUIAsync(() =>
            {
                if(ApplyGameList.Count==0)
                {
                    LogHelper.LogInfo("apply game list is empty.");
                    return;
                }

                foreach (var req in ApplyGameList)
                {
                    CloudGameCommonHelper.Unicast(req.lUid, ECloudGameBaseProtocol.ECLOUDGAME_RefuseGameApplyNotice,
                    Wup.WupHelper.RespToBytes(new RefuseGameApplyNotice()).ToList());
                }

                ApplyGameList.Clear();
                LogHelper.LogInfo("refuse all.");
            });
        }
        #endregion
        #region 命令
        private DelegateCommand _agreeApplyGameCommand ;
        public DelegateCommand AgreeGameApplyCommand
        {
            get
            {
                // Created once on first access and reused afterwards.
                return _agreeApplyGameCommand ??
                       (_agreeApplyGameCommand = new DelegateCommand((obj) =>
                       {
                           try
                           {
                               // Room info must have arrived, because the player limit comes from
                               // it.
                               if (null == _gameShowInfo)
                               {
                                   LogHelper.LogError("game info is null.");
                                   return;
                               }
                               if (!(obj is ApplyGameListItem item))
                               {
                                   LogHelper.LogError("item is null.");
                                   return;
                               }

                               var play = _getPlayViewModel();

                               LogHelper.LogInfo($"max num:{_gameShowInfo.iMultiplayerNum}");
                               // Single-player game: someone must give up control for the
                               // applicant. If the owner is the only player, the owner's uid is
                               // recycled; if there are two players, the owner is first and the
                               // second uid is non-zero, the second player is recycled; any other
                               // layout is logged and aborted.
                               if( _gameShowInfo.iMultiplayerNum == 1 )
                               {
                                   long recycleId;
                                   if (1 == CurrentPlayerList.Count &&
                                       RoomInstance.lOwnerUid ==CurrentPlayerList[0].lUid )
                                   {
                                       recycleId = CurrentPlayerList[0].lUid;
                                       LogHelper.LogInfo($"agree game with count num 1.uid:{item.lUid}");
                                   }
                                   else if (2 == CurrentPlayerList.Count &&
                                       RoomInstance.lOwnerUid == CurrentPlayerList[0].lUid &&
                                       0 != CurrentPlayerList[1].lUid )
                                   {
                                       // Example: players [owner 10, 20] with applicant 30 gives
                                       // recycleId 20, so 30 is put on the mic and given play, and
                                       // then 20 loses control.
                                       recycleId = CurrentPlayerList[1].lUid;
                                       LogHelper.LogInfo($"agree game with count num 2.uid:{item.lUid}");
                                   }
                                   else
                                   {
                                       LogHelper.LogError($"current player count:{CurrentPlayerList.Count}");
                                       return;
                                   }

                                    // Only after the mic step succeeds does the callback, on the
                                    // UI thread, grant play, recycle the chosen uid and drop the
                                    // applicant from the queue.
                                    _pushOnMic(item.lUid, item.sNick, item.sAvatarUri,
                                       item.sStreamName, recycleId, (uid, nick, avatar, rcId) =>
                                       {
                                    
                                           play.ApplyUser(uid, nick, avatar);
                           
                                           RecycleControl(rcId, Zenterix.CloudGame.CustomTaf.RecycleControl.eSource.eFromSelectedWnd);
                                           ApplyGameList = new ObservableCollection<ApplyGameListItem>
                                                           (from it in ApplyGameList where it.lUid != item.lUid select it);
                                       });
                                   return;
                               }

                               LogHelper.LogInfo($"current count:{CurrentPlayerList.Count}");
                               // Multi-player game: when the seats are full, for example max 4
                               // with 4 players, the owner must confirm in ControlSelectWnd bound
                               // to this view model, and a false or null result aborts; with 3
                               // players it proceeds directly.
                               if (CurrentPlayerList.Count >= _gameShowInfo.iMultiplayerNum )
                               {
                                   var dlg = new ControlSelectWnd()
                                   {
                                       DataContext = this,
                                       Owner = Application.Current?.MainWindow
                                   };
                                   var res = dlg.ShowDialog();
                                   if ( !res.GetValueOrDefault() )
                                   {
                                       return;
                                   }
                               }


                               // Passes 0 as recycleId, and this callback ignores it because
                               // nobody is recycled here.
                               _pushOnMic(item.lUid, item.sNick, item.sAvatarUri,
                                       item.sStreamName,0, (uid, nick, avatar, rcId) =>
                                       {
                                        
                                           play.ApplyUser(uid, nick, avatar);

                                           ApplyGameList = new ObservableCollection<ApplyGameListItem>
                                                           (from it in ApplyGameList where it.lUid != item.lUid select it);
                                       });

                           }
                           catch (Exception e)
                           {
                               LogHelper.LogError(e.Message);
                           }

                       }));
            }
        }


        private DelegateCommand _refuseGameApplyCommand;
        public DelegateCommand RefuseGameApplyCommand
        {
            get
            {
                // A non-item argument does nothing; otherwise the applicant is removed from the
                // queue before the refusal notice is sent to that uid.
                return _refuseGameApplyCommand ?? (_refuseGameApplyCommand
                           = new DelegateCommand((obj) =>
                           {
                               try
                               {
                                   if (!(obj is ApplyGameListItem item))
                                   {
                                       return;
                                   }

                                   ApplyGameList = new ObservableCollection<ApplyGameListItem>
                                                   (from it in ApplyGameList where it.lUid != item.lUid select it);
                                   CloudGameCommonHelper.Unicast(item.lUid, ECloudGameBaseProtocol.ECLOUDGAME_RefuseGameApplyNotice,
                                       Wup.WupHelper.RespToBytes(new RefuseGameApplyNotice()).ToList());
                                   LogHelper.LogInfo($"refuse uid:{item.lUid}");
                               }
                               catch (Exception e)
                               {
                                   LogHelper.LogError(e.Message);
                               }

                           }));
            }
        }

        private DelegateCommand _recycleControlCmd;

        public DelegateCommand RecycleControlCmd
        {
            get
            {
                // Triggered from a player row: control is recycled from that uid, and a click
                // report is sent with the local uid, the game id (empty when it is null) and
                // platform "PC".
                return _recycleControlCmd ?? (_recycleControlCmd =
                           new DelegateCommand((obj) =>
                           {
                               try
                               {
                                   if (!(obj is CurPlayerInfo cur)) return;
                                   RecycleControl(cur.lUid, Zenterix.CloudGame.CustomTaf.RecycleControl.eSource.eFromToolBar);

                                   LogHelper.LogInfo("recycle control on tool bar click.");
                                   var rcReq = new AudioRoomCloudRC()
                                   {
                                       uid = $"{UserService.Instance.UserId().lUid}",
                                       game_id = _gameShowInfo.sGameId ?? "",
                                       game_platform = "PC"
                                   };
                                   WelritoReport.SendWithParams(@"usr/click/game-control/frequency", rcReq, "房主收回游戏控制权次数");
                               }
                               catch (Exception e)
                               {
                                   LogHelper.LogError(e.Message);
                               }
                           }));
            }

        }

        #endregion
        #region 推送
        /// <summary>
        /// Decode failures are ignored; only iUri 1008 is forwarded, to the mic-cancel handler, and
        /// every other URI is dropped.
        /// </summary>
        private void _onRecvBaseMsg(List<byte> bytes)
        {
            var notice = Wup.WupHelper.ByteToResp<AudioRoomBaseNotice>(bytes.ToArray());
            if (null == notice)
            {
                return;
            }

            if (notice.iUri == 1008)
            {
                _onUserMicCancelNotice(notice.vData);
            }
        }

        /// <summary>
        /// Removes the player named in the notice from the current list, if present, after moving
        /// to the UI thread.
        /// </summary>
        private void _onUserMicCancelNotice(List<byte> bytes)
        {
            if (!Helper.CheckMainAccess())
            {
                Helper.InvokeOnUIAsync(() => { _onUserMicCancelNotice(bytes); });
                return;
            }

            var notice = Wup.WupHelper.ByteToResp<MicCancelledNotice>(bytes.ToArray());
            if (null == notice)
            {
                LogHelper.LogError("notice is null.");
                return;
            }
            // tmp is the same collection instance, so Remove changes the bound list directly and
            // the assignment hands that same instance back.
            ObservableCollection<CurPlayerInfo> tmp = CurrentPlayerList;
            var x = from plr in CurrentPlayerList where (plr.lUid == notice.micUser.lUid) select plr;
            var target = x.FirstOrDefault();
            if (null != target)
            {
                tmp.Remove(target);
            }
            CurrentPlayerList = tmp;

        }
        #endregion

        #region 云游戏普通消息
        /// <summary>
        /// Dispatches on the cloud-game protocol URI; unlisted URIs fall through the switch and do
        /// nothing.
        /// </summary>
        private void _onRecvCloudGameMsg(List<byte> bytes)
        {
            try
            {
                var notice = Wup.WupHelper.ByteToResp<AudioRoomBaseNotice>(bytes.ToArray());
                if (null == notice) return;

                switch ((ECloudGameBaseProtocol)notice.iUri)
                {
                    case ECloudGameBaseProtocol.ECLOUDGAME_UpdateRoomInfoEx:
                        _onRoomInfoUpdate(notice.vData);
                        break;
                    case ECloudGameBaseProtocol.ECLOUDGAME_StopGameNotice:
                        _onRoomStopGame(notice.vData);
                        break;
                    case ECloudGameBaseProtocol.ECLOUDGAME_GameApplyRequest:
                        _onGameApplyReq(notice.vData);
                        break;
                    case ECloudGameBaseProtocol.ECLOUDGAME_GameCancelApplyRequest:
                        _onGameCancelApplyReq(notice.vData);
                        break;

                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        #endregion

        #region view model
        private GamePlayViewModel _getPlayViewModel()
        {
            // Resolved by full type name through CGModelInstance; the as cast yields null when the
            // result is not a GamePlayViewModel.
            return CGModelInstance.Instance.QueryInterface(typeof(GamePlayViewModel).ToString()) as GamePlayViewModel;
        }

        private GameViewModel _getGameViewModel()
        {
            return CGModelInstance.Instance.QueryInterface(typeof(GameViewModel).ToString()) as GameViewModel;
        }
        #endregion

        #region push annouce/game
        /// <summary>
        /// Ensures the applicant is on the mic, then runs cb on the UI thread. It asks
        /// Member.IsMicUser first; if the user is not on the mic, it calls MakeNewMicAudience with
        /// the uid, nick, stream, avatar and true. A false result shows a failure toast over the
        /// host window; a result that is not a bool ends silently without calling cb.
        /// </summary>
        private void _pushOnMic(long uid, string nick, string avatar, string targetAudioStreamName,long recycleId,
            Action<long, string, string, long> cb)
        {
           InterfaceService.Instance.InvokeInterface(@"Member", "IsMicUser",
                new List<object> { uid },
                (err, res) =>
                {
                    if( !(res is bool isMic) ) return;

                    if (isMic)
                    {
                        Helper.InvokeOnUIAsync(() => { cb?.Invoke(uid, nick, avatar, recycleId); });
                        return;
                    }

                    InterfaceService.Instance.InvokeInterface(@"Member", "MakeNewMicAudience",
                      new List<object> { uid, nick, targetAudioStreamName, avatar, true},
                      (e, o) =>
                      {
                          if (!(o is bool res1)) return;
                          if (res1)
                          {
                              Helper.InvokeOnUIAsync(() => { cb?.Invoke(uid, nick, avatar,recycleId); });
                              return;
                          }

                          
                          Helper.InvokeOnUIAsync(() =>
                          {
                              var toast = new Toast();
                              toast.SetOwner(Window.GetWindow(_host));
                              toast.SetContent("上麦失败!");
                              toast.Show();
                          });

                      });
                });

        }

        #endregion

        #region 私有数据
        private readonly Grid _host;
        private readonly FnQueryInterface _pFnQueryInterface;
        #endregion


    }
}
