/*
 * Loads the cloud game catalogue page by page whenever the list view becomes visible, and turns a
 * click on a game into a queue request. ReqGameList fetches a page and maps each entry into a
 * GameShowInfo. It replaces the collection for page 0, appends later pages on the UI thread, and
 * requests the next page while the server reports more. A generation counter, bumped by each
 * page-0 load, lets a newer load cancel the appends and follow-up requests of an older one. The
 * click command names the game on the StateMachine, sets it Ready and asks the GameQueueViewModel
 * to enqueue, showing a message box for any failure result.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using BelvaTra.UI;
using System.Windows;
using System.Collections.ObjectModel;
using PeldaVo.Base.User;
using PeldaVo.Base.Utility;

using ZENTERIX;
using CYLANIA;

using Zenterix.CloudGame.Utility;
using Zenterix.CloudGame.Interface;
using Zenterix.CloudGame.Component;
using Zenterix.CloudGame.ViewModel.Model;
using Zenterix.CloudGame.Module;
using Zenterix.CloudGame.Module.GameList;
using Task = System.Threading.Tasks.Task;


using Wup;
using BelvaTra.Net;

namespace Zenterix.CloudGame.ViewModel
{
    using GameShowInfo = Model.GameShowInfo;
    /// <summary>
    /// View model for GameListView. Sibling components find it through IComponent by its full type
    /// name.
    /// </summary>
    internal class GameListViewModel : ViewModelBase, IComponent
    {
        public ObservableCollection<GameShowInfo> vGameItems
        {
            get => _vGameItems;
            set => this.Set(nameof(vGameItems), ref _vGameItems, value);
        }
        private ObservableCollection<GameShowInfo> _vGameItems = new ObservableCollection<GameShowInfo>();
        /// <summary>
        /// Only page-0 loads increment this counter. Each load captures the value and stops once a
        /// newer load has changed it. volatile makes each read see the latest write across threads.
        /// </summary>
        private volatile int _loadGeneration = 0;
        private readonly GameListView _host = null;//masterview
        private readonly FnQueryInterface _pFnQueryInterface = null;
        internal GameListViewModel(GameListView host, FnQueryInterface fn)
        {
            _host = host;
            // Because the handler is subscribed here, every time the view is shown the list
            // reloads from page 0.
            this._host.IsVisibleChanged += this._onHostViewVisibleChanged;
            _pFnQueryInterface = fn;
        }
        private DelegateCommand _gameItemClickedCommand;


        private void _onHostViewVisibleChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            try
            {
                var visible = bool.Parse(args.NewValue.ToString() ?? "false");
                if (visible == false)
                {
                    return;
                }
                //拉取游戏
                this.ReqGameList(0);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// async void: errors inside are caught and logged, and none reach the caller. Example: the
        /// view is shown, so page 0 loads with gen 1, and iHasMore == 1 requests page 1 with gen 1.
        /// If the view is shown again meanwhile, gen becomes 2 and the page-1 result for gen 1 is
        /// discarded.
        /// </summary>
        private async void ReqGameList(int iPage)
        {
            // Only page 0 starts a new generation; later pages reuse the current value.
            var gen = iPage == 0 ? ++_loadGeneration : _loadGeneration;
            try
            {
                var rsp = await NetHelper.ReqAsync(
                    WupHelper.MakeupPacket(
                        new GetCloudGameBaseInfoReq()
                        {
                            tId = UserService.Instance.UserId(),
                            iPage = iPage
                        }, "cloudgameui", "getCloudGameInfo"), (ReqMode)3);
                // A newer load started while this request was in flight, so this result is stale
                // and dropped.
                if (gen != _loadGeneration)
                {
                    return;
                }
                // iSuccess 0 marks success. Any other value leaves the list unchanged and requests
                // no further pages.
                if (rsp.iSuccess == 0)
                {
                    var info = WupHelper.PacketToResp<GetCloudGameBaseInfoRsp>(rsp.rspPack);
                    var vTemp = new List<GameShowInfo>();
                    foreach (var item in info.vCloudGame)
                    {
                        if (item == null)
                        {
                            continue;
                        }
                        // sCornerDesc takes the first corner mark's text, or an empty string when
                        // the list is null or empty.
                        var model = new GameShowInfo
                        {
                            sGame = item.sGameName,
                            sDesc = item.sDesc,
                            sUri = item.sWebPic,
                            sGameId = item.sGamePackage,
                            iMouseType = item.iMouseType,
                            iGameType = item.iGameType,
                            sCornerDesc =
                                item.vCornerMark == null || item.vCornerMark.Count <= 0 ? "" : item.vCornerMark[0].sDesc,
                            iMultiplayerNum = item.iMultiplayerNum
                        };
                        vTemp.Add(model);

                    }
                    if (iPage == 0)
                    {
                        // Page 0 swaps in a new collection through the property setter, so
                        // bindings see one replacement instead of one add per item.
                        this.vGameItems = new ObservableCollection<GameShowInfo>(vTemp);
                    }
                    else
                    {
                        // Later pages are appended on the UI thread, where bound views handle the
                        // collection's change events. The generation is checked again because a
                        // newer load may have replaced the collection before this runs.
                        Helper.InvokeOnUIAsync(delegate ()
                        {
                            if (gen != _loadGeneration)
                            {
                                return;
                            }
                            foreach (var item in vTemp)
                            {
                                this.vGameItems.Add(item);
                            }
                        });
                    }

                    // The next page is requested with the same generation, and only while this
                    // load is still current.
                    if (info.iHasMore == 1 && gen == _loadGeneration)
                    {
                        this.ReqGameList(iPage + 1);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private StateMachine _getStateMachine()
        {
            return _queryInterface($"{typeof(StateMachine)}") as StateMachine;
        }

        private IComponent _queryInterface(string name)
        {
            return QueryInterface(name) ?? _pFnQueryInterface?.Invoke(name);
        }

        #region API Implements
        public IComponent QueryInterface(string name)
        {
            if (name != typeof(GameListViewModel).ToString())
            {
                return null;
            }
            return this;
        }

        public System.Windows.FrameworkElement GetHostView(object param = null)
        {
            return _host;
        }

        public void ServerPush(CommChatRoomNotice notice)
        {
          
        }

        public void BusinessPush(ZENTERIX.ObroNiaClientCommNotice notice)
        {
           
        }
        #endregion
        public DelegateCommand GameItemClickedCommand
        {
            get
            {
                // Created once, on first access, and reused after that.
                return _gameItemClickedCommand ??= new DelegateCommand(async o =>
                {
                    try
                    {
                        // Parameters that are not a GameShowInfo, including null, are ignored.
                        if (!(o is GameShowInfo model))
                        {
                            return;
                        }

                        // Names the chosen game and sets Ready before queueing, so that state is
                        // entered even if no queue component is found.
                        _getStateMachine()?.SetCurrentGameName(model.sGame);
                        _getStateMachine().SwitchState(GameState.Ready);

                        var queue = _queryInterface($"{typeof(GameQueueViewModel)}") as GameQueueViewModel;
                        if (queue == null)
                        {
                            return;
                        }

                        var r = await queue.TryEnqueue(model);
                        // Either success result ends silently. Every other result is logged and
                        // shown to the user.
                        if (r == GameQueueViewModel.QueueResult.Success_On_Enqueue 
                            || r == GameQueueViewModel.QueueResult.Success_On_StartGame)
                        {
                            return;
                        }
                        
                        LogHelper.LogError($"enqueue failed on result ==>{r}");
                        
                        // The message text is looked up in s_QueueErrorMsg using the queue result
                        // as the key.
                        var opt = new MsgBoxOption
                        {
                            TitleText = "排队异常",
                            MsgText = s_QueueErrorMsg[r] ?? "排队异常",
                            CancelVisible = false
                        };
                        
                        MessageBoxVM.Instance.ShowMsgBox(opt);
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                });
            }
        }

        /// <summary>
        /// Maps each queue failure result to the user-facing message the click command shows.
        /// </summary>
        private static readonly Dictionary<GameQueueViewModel.QueueResult, string> s_QueueErrorMsg
            = new Dictionary<GameQueueViewModel.QueueResult, string>()
            {
                {GameQueueViewModel.QueueResult.Failed_On_905_InGame, "您已在其他设备开始游戏, 请返回原设备!"},
                {GameQueueViewModel.QueueResult.Failed_On_905_InQueue, "您已在其他设备进行排队, 请返回原设备!"},
                {GameQueueViewModel.QueueResult.Failed_On_905_None, "游戏开小差了, 请稍后再试!"},
                {GameQueueViewModel.QueueResult.Failed_On_905_NoPrivilege, "该游戏暂时无法体验, 请尝试体验其他游戏!"},
                {GameQueueViewModel.QueueResult.Failed_On_905_UnKnownErr, "游戏开小差了, 请稍后再试!"},
                {GameQueueViewModel.QueueResult.Failed_On_905_AreaNoResource, "您所在地区暂未开放测试, 敬请期待!"},
                {GameQueueViewModel.QueueResult.Failed_On_Exception, "排队时程序异常!"},
                {GameQueueViewModel.QueueResult.Failed_On_ErrState, "当前排队状态异常, 请退出房间重试!"},
                {GameQueueViewModel.QueueResult.Failed_On_Request, "排队异常!"},
                {GameQueueViewModel.QueueResult.Failed_On_NullRsp, "请求超时!"},
                {GameQueueViewModel.QueueResult.Failed_On_Invalid, "排队异常!"},
                {GameQueueViewModel.QueueResult.Failed_On_Err, "排队异常!"},
                {GameQueueViewModel.QueueResult.Failed_On_HeartBeat_Timeout, "排除异常!"}
            };
    }
}
