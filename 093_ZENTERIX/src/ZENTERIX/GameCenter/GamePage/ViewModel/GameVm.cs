/*
 * Serves as one shared view model for a game-center page. It asks backend services for the
 * category tag list, paged game lists, the user's activity-task state and single-game details,
 * then turns each response into bindable properties and collections. Each request packs an object
 * into a packet and hands it to the network service with a callback. The callbacks check the
 * response status, convert the data and move list or detail updates onto the UI thread. State
 * carries over between calls, such as the last tag, the last game id and the activity ids. Views
 * supply delegates, such as scroll-to-top, pagination reset, height adjust and auto-click, which
 * the callbacks invoke.
 */
using ActTask;
using GameRecommend;
using Zenterix.GameCenter.GamePage.GameDetails;
using Zenterix.GameCenter.GamePage.GameDetails.Model;
using Zenterix.GameCenter.GamePage.ViewModel;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.Model;
using Zenterix.GameCenter.View.GameItem;
using Zenterix.GameCenter.View.GameItem.Model;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using VelreNex.Applet;
using ShareGameCenterMsg;
using Wup;
using Wup.Jce;
using RENDABEX;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.GameCenter.GamePage.ViewModel
{
    class GameVm : ViewModelBase
    {
        /// <summary>
        /// The single instance is built on first access to Instance, so every view that binds to
        /// Instance shares the same fields and collections.
        /// </summary>
        private static readonly Lazy<GameVm> Lazy = new Lazy<GameVm>(() => new GameVm());

        public static GameVm Instance { get { return Lazy.Value; } }

        private double _allGameItemWidth = 160.0;
        public double AllGameItemWidth
        {
            get { return _allGameItemWidth; }
            set { SetProperty(ref _allGameItemWidth, value); }
        }

        private double _allGameItemHeight = 64.0;
        public double AllGameItemHeight
        {
            get { return _allGameItemHeight; }
            set { SetProperty(ref _allGameItemHeight, value); }
        }

        private bool _showRecommendPage = false;
        public bool ShowRecommendPage
        {
            get { return _showRecommendPage; }
            set { SetProperty(ref _showRecommendPage, value); }
        }

        /// <summary>
        /// The default -10000 is a sentinel meaning "only reload the tags". Any other value travels
        /// as the request context, and once the new tag list arrives that tag is selected and its
        /// games are loaded.
        /// </summary>
        public void GetPcMainPageTagList(long tagId = -10000L)
        {
            try
            {
                GetPcMainPageTagListReq oReq = new GetPcMainPageTagListReq()
                {
                    userId = FXService.Instance.UserId()
                };

                TafReq reqWupTaf = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(oReq, "GameBizUI", "getPcMainPageTagList"),
                    OnCallRsp = OnGetPcMainPageTagListRsp,
                    reqContext = tagId
                };

                NetService.Instance.Req(reqWupTaf);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void OnGetPcMainPageTagListRsp(TafRsp obj)
        {
            // Starts at the sentinel so that early returns in the checks below leave no follow-up
            // game-list request in the finally block.
            long tempTagId = -10000L;

            ObservableCollection<GameTypeInfo> gameClassListTemp = new ObservableCollection<GameTypeInfo>();

            try
            {
                // Checks run in order: transport success, packet present, decode, return code,
                // business code and then a non-empty list. Failing any of them stops here with the
                // empty list.
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogHelper.LogError($"getPcMainPageTagList fail, obj.iSuccess:{obj.iSuccess}, obj.rspPack is null");
                    return;
                }

                GetPcMainPageTagListRsp rsp = WupHelper.PacketToResp<GetPcMainPageTagListRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError("getPcMainPageTagList fail, rsp is null");
                    return;
                }

                if (obj.retCode != 0)
                {
                    LogHelper.LogError($"getPcMainPageTagList fail, obj.retCode:{obj.retCode}");
                    return;
                }

                if (rsp.code != 0)
                {
                    LogHelper.LogError($"getPcMainPageTagList fail, rsp.code:{rsp.code}, rsp.message:{rsp.message}");
                    return;
                }

                if (rsp.list == null || rsp.list.Count <= 0)
                {
                    LogHelper.LogError($"getPcMainPageTagList fail, rsp list not data.");
                    return;
                }

                // The tag id set by GetPcMainPageTagList comes back as the request context. If
                // parsing fails, TryParse writes 0, which is not the sentinel, so tag 0 (the "全部"
                // entry) would then be selected.
                long.TryParse(obj.reqContext.ToString(), out tempTagId);

                // A fixed entry with TagId 0 is placed first and starts selected. GameTypeList
                // relies on it being at index 0 and skips it.
                GameTypeInfo allTypeInfo = new GameTypeInfo
                {
                    TagId = 0,
                    TagName = "全部",
                    TagImage = BelvaTra.UI.ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.GameCenter;Component/Resources/allgame.png"),
                    Index = 0,
                    IsSelected = true
                };

                gameClassListTemp.Add(allTypeInfo);

                // Server tags are numbered from 1 because index 0 belongs to the fixed entry. For
                // example, three server tags get indexes 1, 2 and 3.
                int iIndex = 1;
                foreach (PcMainPageTagInfo tagInfo in rsp.list)
                {
                    GameTypeInfo infoTemp = new GameTypeInfo
                    {
                        TagId = tagInfo.tagId,
                        TagName = tagInfo.tagName,
                        Index = iIndex++
                    };

                    // The icon is loaded at width 46. The callback compares its key with this
                    // tag's hash so that a callback for another image does not set this icon. The
                    // icon may be filled in after the list has been published.
                    string sImageMd5 = ImageDownLoadHelper.GetUrlMd5(tagInfo.tagIcon, 46, 0);
                    ImageDownLoadHelper.GetFileCacheImageOrDownLoad(sImageMd5, tagInfo.tagIcon, 46, 0,
                        (key, image) =>
                        {
                            if (key == sImageMd5)
                            {
                                infoTemp.TagImage = image;
                            }
                        });

                    gameClassListTemp.Add(infoTemp);
                }

                LogHelper.LogInfo($"getPcMainPageTagList finish, rsp.list.Count:{rsp.list.Count}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            finally
            {
                // Runs on success and on every failure, so a failed request replaces the tag list
                // with whatever was built, possibly an empty list. The setter then also signals a
                // change to GameTypeList.
                GameClassList = gameClassListTemp;

                if (tempTagId != -10000L)
                {
                    // Passes refresh as true so the games are requested again, even when the tag
                    // matches the last one loaded.
                    ClassGetHotGameList(tempTagId, true);
                }
            }
        }

        private bool _showActivityTaskView = false;
        public bool ShowActivityTaskView
        {
            get { return _showActivityTaskView; }
            set { SetProperty(ref _showActivityTaskView, value); }
        }

        private BitmapImage _activityCover;
        public BitmapImage ActivityCover
        {
            get { return _activityCover; }
            set { SetProperty(ref _activityCover, value); }
        }

        private string _activityBtnText = "每日免费首抽";

        public string ActivityBtnText
        {
            get { return _activityBtnText; }
            set { SetProperty(ref _activityBtnText, value); }
        }

        /// <summary>
        /// Status 0 shows the daily free first-draw text, and any other status shows "点击抽奖".
        /// GetUserSignInState later reads this text back as the signed-in flag.
        /// </summary>
        private void SetActivityBtnText(int status)
        {
            ActivityBtnText = status == 0 ? "每日免费首抽" : "点击抽奖";
        }

        /// <summary>
        /// Sign-in state is kept only in the button text. It turns true when the server status is
        /// not 0 or after a prize is received.
        /// </summary>
        public bool GetUserSignInState()
        {
            return ActivityBtnText == "点击抽奖";
        }

        private int _ticketCount;

        public int TicketCount
        {
            get { return _ticketCount; }
            set { SetProperty(ref _ticketCount, value); }
        }

        private string _taskSchedule = "0/0";

        public string TaskSchedule
        {
            get { return _taskSchedule; }
            set { SetProperty(ref _taskSchedule, value); }
        }

        private string _awardCount = "0";

        public string AwardCount
        {
            get { return _awardCount; }
            set { SetProperty(ref _awardCount, value); }
        }

        private string _activityUrl = "";
        /// <summary>
        /// Created once per instance and sent with every activity page request, so all activity
        /// pages opened from here carry the same identifier.
        /// </summary>
        private readonly string _activityGuid = Guid.NewGuid().ToString();

        /// <summary>
        /// Users who are not logged in get the login prompt and nothing else. Logged-in users open
        /// the activity page if already signed in, and otherwise claim the daily sign prize first.
        /// The report call gets type 0 for signed-in users and 1 otherwise.
        /// </summary>
        public void ActivityBtnHandle(int btnType)
        {
            try
            {
                if (!FXService.Instance.bLogined)
                {
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }

                bool isSignIn = GetUserSignInState();

                int type = isSignIn ? 0 : 1;
                ReportHelper.Instance.ClickGameCenterTask(btnType, type);

                if (isSignIn)
                {
                    string sUrl = _activityUrl;

                    // Button type 3 opens the prize view of the same activity page by adding the
                    // query string. The same rule is repeated in OnReceivePrizeResp.
                    if (btnType == 3)
                    {
                        sUrl += "?pageType=myprize";
                    }

                    OpenActivityPage(sUrl);
                }
                else
                {
                    // The ids come from the last activity-info response and are 0 until one with
                    // configuration has arrived. They are cast from long to int here.
                    ReceivePrize((int)_gameHallActId, (int)_dailySignTaskId, btnType);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void OpenActivityPage(string sUrl)
        {
            try
            {
                // The URL stays empty until an activity-info response sets jumpUrl, so clicks made
                // before that only log an error.
                if (string.IsNullOrWhiteSpace(sUrl))
                {
                    LogHelper.LogError("OpenActivityPage error, sUrl is null.");
                    return;
                }

                // Opening the page is posted as a message with no owner window and with token use
                // turned on. The handler receives the message asynchronously.
                MsgService.PostMsg(new OpenRenraVelWeb()
                {
                    ownerWindow = IntPtr.Zero,
                    sUrl = sUrl,
                    bUseToken = true,
                    sGuid = _activityGuid
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Filled from the configuration part of the activity-info response and used as the
        /// activity and task ids when claiming the sign prize.
        /// </summary>
        private long _gameHallActId = 0L;
        private long _dailySignTaskId = 0L;

        public void GetPcGameRoomUserActInfo()
        {
            try
            {
                GetPcGameRoomUserActTaskInfoReq oReq = new GetPcGameRoomUserActTaskInfoReq()
                {
                    userId = FXService.Instance.UserId()
                };

                TafReq reqWupTaf = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(oReq, "GameBizUI", "getPcGameRoomUserActInfo"),
                    OnCallRsp = OnGetPcGameRoomUserActTaskInfoRsp
                };

                NetService.Instance.Req(reqWupTaf);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// A successful call stores the jump URL, button text, ticket count, task progress and
        /// award count, and loads the cover image. The finally block then shows or hides the
        /// activity panel.
        /// </summary>
        private void OnGetPcGameRoomUserActTaskInfoRsp(TafRsp obj)
        {
            bool isGetActivityData = false;

            try
            {
                // Here the return code is checked together with the transport result before
                // decoding, unlike the tag and game-list handlers, which decode first.
                if (obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                {
                    LogHelper.LogError($"getPcGameRoomUserActInfo fail, obj.iSuccess:{obj.iSuccess}, obj.retCode:{obj.retCode}, obj.rspPack is null");
                    return;
                }

                GetPcGameRoomUserActTaskInfoRsp rsp = WupHelper.PacketToResp<GetPcGameRoomUserActTaskInfoRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError("getPcGameRoomUserActInfo fail, rsp is null");
                    return;
                }

                if (rsp.code != 0 || rsp.info == null)
                {
                    LogHelper.LogError($"getPcGameRoomUserActInfo fail, not data, rsp.code:{rsp.code}, message:{rsp.message}");
                    return;
                }
                _activityUrl = rsp.info.jumpUrl;

                SetActivityBtnText(rsp.info.signTaskPrizeStatus);
                TicketCount = rsp.info.lotteryNum;
                // Shown as finished over total, for example 3 of 5 tasks gives "3/5".
                TaskSchedule = $"{rsp.info.finishTaskNum}/{rsp.info.totalTaskNum}";
                AwardCount = GetAwardCount(rsp.info.prizeInfo);

                string successFlag = $"getPcGameRoomUserActInfo finish, jumpUrl:{rsp.info.jumpUrl}, signTaskStatus:{rsp.info.signTaskStatus}, lotteryNum:{rsp.info.lotteryNum}, " +
                                     $"totalTaskNum:{rsp.info.totalTaskNum}, finishTaskNum:{rsp.info.finishTaskNum}, AwardCount:{AwardCount}";

                // Missing configuration is logged but still counts as success. The panel is shown,
                // while the activity ids and the cover image stay as they were.
                if (rsp.configInfo != null)
                {
                    _gameHallActId = rsp.configInfo.taskComponentId;
                    _dailySignTaskId = rsp.configInfo.dailySignTaskId;

                    // Width and height 0 are passed to the image helper for the background. The
                    // key check makes sure only this image's callback sets the cover.
                    string sImageMd5 = ImageDownLoadHelper.GetUrlMd5(rsp.configInfo.actBgImg, 0, 0);
                    ImageDownLoadHelper.GetFileCacheImageOrDownLoad(sImageMd5, rsp.configInfo.actBgImg, 0, 0,
                        (key, image) =>
                        {
                            if (key == sImageMd5)
                            {
                                ActivityCover = image;
                            }
                        });

                    successFlag += $", taskComponentId:{rsp.configInfo.taskComponentId}, dailySignTaskId:{rsp.configInfo.dailySignTaskId}, actBgImg:{rsp.configInfo.actBgImg}";
                }
                else
                {
                    LogHelper.LogError($"getPcGameRoomUserActInfo finish, rsp.configInfo is null.");
                }

                isGetActivityData = true;
                LogHelper.LogInfo(successFlag);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            finally
            {
                // When activity data could not be loaded, the tag list is requested with the
                // sentinel tag, so no game list follows from it. A successful load does not
                // request tags here.
                if (!isGetActivityData)
                {
                    GetPcMainPageTagList();
                }

                ShowActivityTaskView = isGetActivityData;
            }
        }

        /// <summary>
        /// Returns "0" for a null list or on an exception. Otherwise it counts entries whose
        /// prizeType is not 34 and caps the text. For example, 5 entries give "5" and 120 give
        /// "99+".
        /// </summary>
        private string GetAwardCount(List<PrizeInfo> prizeInfo)
        {
            string awardCount = "0";
            try
            {
                if (prizeInfo == null)
                {
                    return awardCount;
                }

                int count = prizeInfo.Count(p => p.prizeType != 34);
                awardCount = (count > 99) ? "99+" : count.ToString();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return awardCount;
        }

        /// <summary>
        /// 领取任务奖励
        /// </summary>
        /// <param name="actId">活动ID</param>
        /// <param name="taskId">任务ID，固定值</param>
        private void ReceivePrize(int actId, int taskId, int btnType)
        {
            // The button type is sent as the request context so that the response handler can
            // choose the page variant to open.
            try
            {
                ReceivePrizeReq oReq = new ReceivePrizeReq
                {
                    userId = FXService.Instance.UserId(),
                    actId = actId,
                    taskId = taskId
                };

                TafReq reqWupTaf = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(oReq, "webActUI", "receivePrize"),
                    OnCallRsp = OnReceivePrizeResp,
                    reqContext = btnType
                };
                NetService.Instance.Req(reqWupTaf);

                LogHelper.LogError($"receivePrize start, actId:{actId}, taskId:{taskId}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 领取任务奖励回调
        /// </summary>
        private void OnReceivePrizeResp(TafRsp obj)
        {
            // Stays 0 if parsing fails, and the finally block then opens the plain activity URL.
            int btnType = 0;
            try
            {
                int.TryParse(obj.reqContext.ToString(), out btnType);

                if (obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                {
                    LogHelper.LogError($"receivePrize fail, obj.iSuccess:{obj.iSuccess}, obj.retCode:{obj.retCode}, obj.rspPack is null");
                    return;
                }

                ReceivePrizeResp rsp = WupHelper.PacketToResp<ReceivePrizeResp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError($"receivePrize fail, rsp is null");
                    return;
                }

                // This service reports success as status 200, not as code 0 like the GameBizUI
                // calls.
                if (rsp.status != 200)
                {
                    LogHelper.LogError($"receivePrize fail, rsp.status:{rsp.status}, msg:{rsp.msg}");
                    return;
                }

                // The ticket is added locally instead of fetching the activity info again. The
                // button switches to the signed-in text, so the next click opens the page.
                TicketCount += 1;
                SetActivityBtnText(1);
                LogHelper.LogInfo($"receivePrize finish, ticket count add one.");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            finally
            {
                // The activity page opens whether or not the claim succeeded, including when the
                // response failed or threw.
                string sUrl = _activityUrl;
                if (btnType == 3)
                {
                    sUrl += "?pageType=myprize";
                }

                OpenActivityPage(sUrl);
            }
        }

        private double _itemWidth = 340;
        public double ItemCardWidth { get { return _itemWidth; } set { Set("ItemCardWidth", ref _itemWidth, value); } }

        private bool _showGameClassPage = false;
        public bool ShowGameClassPage
        {
            get { return _showGameClassPage; }
            set { SetProperty(ref _showGameClassPage, value); }
        }

        private ObservableCollection<GameTypeInfo> _gameClassList = new ObservableCollection<GameTypeInfo>();

        /// <summary>
        /// Replacing the collection notifies GameTypeList as well, because that property is
        /// computed from this one.
        /// </summary>
        public ObservableCollection<GameTypeInfo> GameClassList
        {
            get { return _gameClassList; }
            set
            {
                if (SetProperty(ref _gameClassList, value))
                {
                    RaisePropertyChanged("GameTypeList");//抛分类变化，更新右边的那个分类
                }
            }
        }

        /// <summary>
        /// Built again on every read. It drops the fixed first entry and keeps at most six tags,
        /// for example 11 entries give tags 1 to 6. Any exception gives an empty collection.
        /// </summary>
        public ObservableCollection<GameTypeInfo> GameTypeList
        {
            get
            {
                try
                {
                    List<GameTypeInfo> tempList = new List<GameTypeInfo>();

                    if (GameClassList != null && GameClassList.Any())
                    {
                        tempList = GameClassList.Skip(1).ToList(); //去掉“全部”
                    }

                    //分类+7个推荐+1个大厅热门=9个左右，右边框最多摆7个，FindMore占一个，大厅热门一个
                    ObservableCollection<GameTypeInfo> tempCollection = new ObservableCollection<GameTypeInfo>(tempList.Take(6));

                    return tempCollection;
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }

                return new ObservableCollection<GameTypeInfo>();
            }
        }

        /// <summary>
        /// 选择的分类名
        /// </summary>
        public string SelectedGameTypeName { get; set; } = "全部直播";

        private ObservableCollection<GameItemInfo> _gameInfoList = new ObservableCollection<GameItemInfo>();
        /// <summary>
        /// -1 matches no tag at first, so the first selection always sends a request.
        /// </summary>
        private long _lastTagId = -1;
        public ObservableCollection<GameItemInfo> GameInfoList
        {
            get { return _gameInfoList; }
            set { SetProperty(ref _gameInfoList, value); }
        }
        //分页
        private bool _isShowPageNum;
        public bool IsShowPageNum
        {
            get { return _isShowPageNum; }
            set { SetProperty(ref _isShowPageNum, value); }
        }
        //总页数
        private const int PAGE_REQ_COUNT = 72;
        private int _maxPageNum;
        public int MaxPageNum
        {
            get { return _maxPageNum; }
            set { SetProperty(ref _maxPageNum, value); }
        }

        /// <summary>
        /// Written with the item count of each list update. The setter of the row count is not
        /// shown here.
        /// </summary>
        public int iTotalCount;
        public int iOneRowShowCount;

        /// <summary>
        /// 游戏列表滚动到最上方
        /// </summary>
        public Action GameItemScrollViewerToHome { get; set; }
        /// <summary>
        /// 活动面板塞完后，高度自适应
        /// </summary>
        public Action ActAdJustPanelShowHeight { get; set; }
        /// <summary>
        /// 选择分类游戏
        /// </summary>
        /// <param name="tagId">分类id</param>
        /// <param name="tagName">分类名称</param>
        /// <param name="tagRefresh">是否刷新分类列表</param>
        /// <param name="refresh">分类不变，刷新时是否请求后台</param>
        public void ReqGameTypeGame(long tagId, string tagName, bool tagRefresh = false, bool refresh = false)
        {
            SelectedGameTypeName = tagName;
            if (tagRefresh)
            {
                GetPcMainPageTagList(tagId);
            }
            else
            {
                ClassGetHotGameList(tagId, refresh);
            }
        }
        /// <summary>
        /// 选中分类，获取对应游戏
        /// </summary>
        /// <param name="tagId">分类id</param>
        /// <param name="refresh">是否请求后台</param>
        private void ClassGetHotGameList(long tagId, bool refresh = false)
        {
            try
            {
                // Scrolls to the top and resets pagination before the request, so a new category
                // always starts on page 1 at the top.
                GameItemScrollViewerToHome?.Invoke();
                InitializePagination?.Invoke();
                // update class checked
                foreach (var item in GameClassList)
                {
                    // Marks only entries whose TagId equals the requested id. An id not in the
                    // list leaves every entry unselected.
                    item.IsSelected = item.TagId == tagId;
                }
                // Reselecting the current tag sends no request unless refresh is set. The stored
                // tag is updated before the request is sent.
                if (_lastTagId != tagId || refresh)
                {
                    _lastTagId = tagId;
                    GetPcAllGameList(tagId, 1, PAGE_REQ_COUNT);
                    LogHelper.LogInfo($"select class name, tagId:{tagId}, SelectedGameTypeName:{SelectedGameTypeName}");
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public Action InitializePagination { get; set; }
        /// <summary>
        /// 刷新
        /// </summary>
        public void RefreshGameList()
        {
            try
            {
                //不更新分类列表
                //获取全部游戏
                GameItemScrollViewerToHome?.Invoke();
                InitializePagination?.Invoke();
                GetPcAllGameList(_lastTagId, 1, PAGE_REQ_COUNT);
                LogHelper.LogInfo($"refresh class name, tagId:{_lastTagId}, SelectedGameTypeName:{SelectedGameTypeName}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        /// <summary>
        /// 页数点击，获取游戏信息
        /// </summary>
        public void PagesClickToGetHotGameList(int iPage, int pageSize = PAGE_REQ_COUNT)
        {
            // Pages are numbered from 1, and lower values are rejected. Pagination is not reset
            // here, unlike a tag change.
            if (iPage < 1)
            {
                LogHelper.LogError($"PagesClickToGetHotGameList error, iPage:{iPage}");
                return;
            }
            GameItemScrollViewerToHome?.Invoke();
            GetPcAllGameList(_lastTagId, iPage, pageSize);
            LogHelper.LogInfo($"get page data, tagId:{_lastTagId}, SelectedGameTypeName:{SelectedGameTypeName}, iPage:{iPage}");
        }

        private long _lastGetHotGameListTime = 0;
        /// <summary>
        /// Within five minutes of the stored timestamp, the list comes from the local cache on a
        /// background task, and only a cache miss goes to the server. Past that window, or on the
        /// first call when the stamp is 0, the stamp is updated and the server is asked.
        /// </summary>
        private void FrequencyControlReq(long tagId, int pageNum = 1, int pageSize = PAGE_REQ_COUNT)
        {
            try
            {
                int timespan = 5;// 缓存时间
                TimeSpan nowTime = new TimeSpan(DateTime.Now.Ticks);
                // Both sides are raw tick counts of local time, so the window is 5 × 60 ×
                // 10,000,000 ticks counted from the last fetch that went to the network.
                if ((nowTime.Ticks - _lastGetHotGameListTime) <= TimeSpan.FromMinutes(timespan).Ticks)
                {
                    Task.Factory.StartNew(() =>
                    {
                        var localRsp = DataCacheHelper.Instance.GetGameListRsp(tagId, pageNum);
                        if (localRsp != null)
                        {
                            //更新到界面
                            List<GameItemInfo> tempGameInfoList = new List<GameItemInfo>();
                            int totalPage = 0;
                            // The cached response goes through the same conversion as a fresh one.
                            // Collections are touched only inside the UI-thread callback below.
                            GetPcAllGameListRspHandle(localRsp, tempGameInfoList, out totalPage);
                            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    IsShowPageNum = (totalPage > 1) ? true : false;
                                    MaxPageNum = totalPage;
                                    InsertDataToList(tempGameInfoList);
                                    iTotalCount = tempGameInfoList.Count;
                                    ActAdJustPanelShowHeight?.Invoke();
                                }
                                catch (Exception e)
                                {
                                    LogHelper.LogError(e.Message);
                                }
                            });
                            LogHelper.LogInfo($"get local cache, tagId:{tagId}, pageNum:{pageNum}, SelectedGameTypeName:{SelectedGameTypeName}");
                        }
                        else
                        {
                            GetPcAllGameList(tagId, pageNum, pageSize);
                        }
                    });
                }
                else
                {
                    _lastGetHotGameListTime = DateTime.Now.Ticks;
                    GetPcAllGameList(tagId, pageNum, pageSize);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void GetPcAllGameList(long tagId, int pageNum, int pageSize)
        {
            try
            {
                // Version 1 asks for the response layout in which the hot list also covers the
                // all-tags list. Requests with the same tag and page are not de-duplicated here.
                GetPcAllGameListReq oReq = new GetPcAllGameListReq()
                {
                    userId = FXService.Instance.UserId(),
                    tagId = tagId,
                    pageNum = pageNum,
                    pageSize = pageSize,
                    version = 1//new rsp, hotList into allTagList
                };

                TafReq reqWupTaf = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(oReq, "GameBizUI", "getPcAllGameList"),
                    OnCallRsp = OnGetPcAllGameListRsp
                };

                NetService.Instance.Req(reqWupTaf);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public class ReqContext
        {
            public long TagId {get;set;}

            public int PageNum { get; set; } = 1;
        }

        /// <summary>
        /// Whatever the outcome, the UI-thread block runs. It replaces the grid contents only when
        /// at least one item was built, and it always sets ShowGameClassPage. A failed request
        /// therefore leaves the previous games on screen.
        /// </summary>
        private void OnGetPcAllGameListRsp(TafRsp obj)
        {
            List<GameItemInfo> tempGameInfoList = new List<GameItemInfo>();
            int totalPage = 0;
            try
            {
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogHelper.LogError($"getPcAllGameList fail, obj.iSuccess:{obj.iSuccess}, obj.rspPack is null");
                    return;
                }

                GetPcAllGameListRsp rsp = WupHelper.PacketToResp<GetPcAllGameListRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError("getPcAllGameList fail, rsp is null");
                    return;
                }

                if (obj.retCode != 0)
                {
                    LogHelper.LogError($"getPcAllGameList fail, obj.retCode:{obj.retCode}");
                    return;
                }

                if (rsp.code != 0)
                {
                    LogHelper.LogError($"getPcMainPageBannerList fail, rsp.code:{rsp.code}, rsp.message:{rsp.message}");
                    return;
                }

                // An empty hot list counts as failure, so an empty category keeps showing the
                // earlier list instead of clearing it.
                if (rsp.hotList == null || rsp.hotList.Count <= 0)
                {
                    LogHelper.LogError($"GetPcMainPageHotGameList fail, rsp hotList not data.");
                    return;
                }

                GetPcAllGameListRspHandle(rsp, tempGameInfoList, out totalPage);
                LogHelper.LogInfo($"GetPcMainPageHotGameList finish, rsp.hotList.Count:{rsp.hotList.Count}. rsp.total:{rsp.total}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            finally
            {
                // Collection changes are bound to the view, so they are done on the UI thread
                // after the handler has built its list off to the side.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() => {
                    try
                    {
                        if (tempGameInfoList.Count > 0)
                        {
                            // The page bar shows only for two or more pages. For example, a total
                            // of 150 gives ceiling(150 / 72) = 3 pages.
                            IsShowPageNum = (totalPage > 1) ? true : false;
                            MaxPageNum = totalPage;
                            InsertDataToList(tempGameInfoList);
                            iTotalCount = tempGameInfoList.Count;
                            ActAdJustPanelShowHeight?.Invoke();
                        }
                        ShowGameClassPage = true;
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                });
            }
        }

        /// <summary>
        /// Builds one display item per hot-list entry. Each game is also registered with the game
        /// manager, and the returned object is kept on the item for its state and buttons.
        /// </summary>
        private void GetPcAllGameListRspHandle(GetPcAllGameListRsp rsp, List<GameItemInfo> tempGameInfoList, out int totalPage)
        {
            foreach (var info in rsp.hotList)
            {
                GameItemInfo gameInfo = new GameItemInfo
                {
                    GameId = info.gameId,
                    GameName = info.gameName,
                    LogoUrl = info.logo,
                };

                int i = 0;

                // At most three tags are kept, since the loop stops when i reaches 3. The first
                // tag has no split marker, so separators only appear between tags.
                foreach (var item in info.tags)
                {
                    if (i > 2)
                    {
                        break;
                    }

                    GameTagInfo tag = new GameTagInfo();
                    if (i == 0)
                    {
                        tag.IsShowSplit = false;
                    }

                    tag.TagName = item;
                    gameInfo.NewGameTags.Add(tag);

                    i++;
                }

                GameManageModel gameInfoTemp = new GameManageModel
                {
                    GameType = info.gameType,
                    PostStatus = info.postStatus,
                    IsReserved = (info.isReserve == 1) ? true : false,
                    ApkInfo = info.apkInfo,
                    GameId = info.gameId.ToString(),
                    GameEventTag = info.actName,
                    PackageName = info.adrPackageName,
                    GameName = info.gameName,
                    GameIcon = info.logo
                };

                var appGameInfo = GamesManager.Instance.AddGame(gameInfoTemp);
                gameInfo.AppGameInfo = appGameInfo;

                tempGameInfoList.Add(gameInfo);
            }

            // The page count comes from the server total, not from the number of items received. A
            // total of 0 gives 0 pages and hides the page bar.
            totalPage = (int)Math.Ceiling(rsp.total / (double)PAGE_REQ_COUNT);//hotlist count maybe more than total, ex. reserve online
        }

        /// <summary>
        /// 整体插入数据
        /// </summary>
        private void InsertDataToList(List<GameItemInfo> tempGameInfoList)
        {
            // Existing GameItemInfo objects are reused instead of replaced, so bound item views
            // stay in place. The list only grows when more items arrive than slots exist and never
            // shrinks. Spare slots are blanked and hidden.
            try
            {
                int tempCount = tempGameInfoList.Count;//临时存放数量
                int listCount = GameInfoList.Count;//列表实际显示数量
                //空间不够，列表增长；空间够，保留或裁剪
                if (listCount == 0)
                {
                    // An empty list gets one blank slot per new item. Otherwise it is topped up
                    // only by the difference, for example 60 slots and 72 items add 12.
                    for (int i = 0; i < tempCount; i++)
                    {
                        GameItemInfo itemTemp = new GameItemInfo();
                        GameInfoList.Add(itemTemp);
                    }
                }
                else if (tempCount > listCount)
                {
                    int sub = tempCount - listCount;
                    for (int i = 0; i < sub; i++)
                    {
                        GameItemInfo itemTemp = new GameItemInfo();
                        GameInfoList.Add(itemTemp);
                    }
                }

                //更新数据
                int index = 0;
                // Copies each new item's fields into the slot with the same index. After the loop,
                // index equals the number of new items.
                for (; index < tempCount; index++)
                {
                    GameItemInfo tempItem = tempGameInfoList[index];
                    GameItemInfo listItem = GameInfoList[index];

                    listItem.NewGameTags = tempItem.NewGameTags;
                    listItem.GameId = tempItem.GameId;
                    listItem.AppGameInfo = tempItem.AppGameInfo;
                    listItem.GameName = tempItem.GameName;
                    listItem.GameDesc = tempItem.GameDesc;
                    // Logos load at width 80. The key check ties each callback to its own slot,
                    // because the lambda holds that slot.
                    string sMd5 = ImageDownLoadHelper.GetUrlMd5(tempItem.LogoUrl, 80, 0);
                    ImageDownLoadHelper.GetFileCacheImageOrDownLoad(sMd5, tempItem.LogoUrl, 80, 0,
                    (key, image) => {
                        if (key == sMd5)
                        {
                            listItem.GameIcon = image;
                        }
                    });
                    listItem.IsShow = true;
                }

                //隐藏多余数据
                for (int i = GameInfoList.Count; i > index; i--)
                {
                    int removeIndex = i - 1;
                    if (removeIndex > 0 && removeIndex < i)
                    {
                        GameItemInfo removeItem = GameInfoList[removeIndex];
                        removeItem.GameId = -1L;
                        removeItem.NewGameTags.Clear();
                        removeItem.AppGameInfo = null;
                        removeItem.GameIcon = null;
                        removeItem.IsShow = false;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private double _allGameItemWidth2 = 236;
        public double AllGameItemWidth2 { get { return _allGameItemWidth2; } set { Set("AllGameItemWidth2", ref _allGameItemWidth2, value); } }

        private BitmapImage _gameBgImage;
        public BitmapImage GameBgImage
        {
            get { return _gameBgImage; }
            set { SetProperty(ref _gameBgImage, value); }
        }

        private bool _isShowText;
        /// <summary>
        /// 游戏详情-是否显示文本
        /// </summary>
        public bool IsShowText
        {
            get { return _isShowText; }
            set { SetProperty(ref _isShowText, value); }
        }

        private bool _isShowDefault;
        /// <summary>
        /// 游戏详情-是否显示“游戏详情找不到”页面
        /// </summary>
        public bool IsShowDefault
        {
            get { return _isShowDefault; }
            // Each time the value is set to true, the blank-page impression is reported, even if
            // it was already true.
            set
            {
                SetProperty(ref _isShowDefault, value);
                if (value)
                {
                    ReportHelper.Instance.ImpressionPageView("游戏空白页");
                }
            }
        }

        private bool _isPreRelease;
        /// <summary>
        /// 游戏详情-是否是预发布游戏
        /// </summary>
        public bool IsPreRelease
        {
            get { return _isPreRelease; }
            set { SetProperty(ref _isPreRelease, value); }
        }

        private BitmapImage _gameQrCode;
        public BitmapImage GameQrCode
        {
            get { return _gameQrCode; }
            set { SetProperty(ref _gameQrCode, value); }
        }

        private GameInfo _currentGameInfo = new GameInfo();
        public GameInfo CurrentGameInfo
        {
            get { return _currentGameInfo; }
            set { SetProperty(ref _currentGameInfo, value); }
        }

        private string _version = "";
        public string Version
        {
            get { return _version; }
            set { SetProperty(ref _version, value); }
        }

        private string _updateTime = "";
        public string UpdateTime
        {
            get { return _updateTime; }
            set { SetProperty(ref _updateTime, value); }
        }

        private string _developer = "";
        public string Developer
        {
            get { return _developer; }
            set { SetProperty(ref _developer, value); }
        }

        private ObservableCollection<GameDetailImageInfo> _gameImageList = new ObservableCollection<GameDetailImageInfo>();

        public ObservableCollection<GameDetailImageInfo> GameImageList
        {
            get { return _gameImageList; }
            set { SetProperty(ref _gameImageList, value); }
        }


        public GameEventInfo GameFirstActivity { get; } = new GameEventInfo();

        public GameEventInfo GameSecondActivity { get; } = new GameEventInfo();

        /// <summary>
        /// Resets the detail panel before a new game is requested so that values of the earlier
        /// game are not shown. The screenshot list is cleared later on the UI thread, while the
        /// other fields are reset at once.
        /// </summary>
        private void ClearData()
        {
            try
            {
                GameBgImage = null;
                GameQrCode = null;
                Version = "";
                UpdateTime = "";
                Developer = "";
                IsShowText = false;
                // Starts as true. The detail response sets it again from the length of the
                // description.
                IsShowTextButton = true;
                IsShowDefault = false;
                GameFirstActivity.ClearValue();
                GameSecondActivity.ClearValue();
                BelvaTra.UI.Helper.InvokeOnUIAsync(() => {
                    GameImageList.Clear();
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        /// <summary>
        /// 点击游戏获取游戏详情
        /// </summary>
        /// <param name="gameId"></param>
        /// <param name="isAuto"></param>
        /// <param name="refreshClass">是否刷新分类列表</param>
        public void JumpToGameDetail(long gameId, bool isAuto, bool refreshClass)
        {
            // Ids of zero or below skip the request and show the "not found" page at once.
            if (gameId <= 0)
            {
                IsShowDefault = true;
                LogHelper.LogError($"gameId is {gameId}");
                return;
            }
            // The tag refresh uses the sentinel tag, so it reloads categories without touching the
            // game grid.
            ReqPcGameDetail(gameId, isAuto);
            if (refreshClass)
            {
                GetPcMainPageTagList();
            }
        }

        public long LastGameId;
        public Action MainScrollViewerToHome;
        public Action<bool> GameBtnClick;

        /// <summary>
        /// Requests the last requested game again with auto-click turned off.
        /// </summary>
        public void RefreshGameDetail()
        {
            ReqPcGameDetail(LastGameId);
        }

        /// <summary>
        /// 获取游戏详情,国际返回tag
        /// </summary>
        /// <param name="gameId">游戏ID</param>
        private void ReqPcGameDetail(long gameId, bool needAutoClick = false)
        {
            try
            {
                ClearData();
                // Saved before the request so that RefreshGameDetail can repeat it. It is saved
                // even if sending fails.
                LastGameId = gameId;

                GetPcGameDetailReq oReq = new GetPcGameDetailReq()
                {
                    userId = FXService.Instance.UserId(),
                    gameId = gameId
                };

                TafReq reqWupTaf = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(oReq, "GameBizUI", "getPcGameDetail"),
                    OnCallRsp = OnGetPcGameDetailRsp,
                    reqContext = needAutoClick
                };

                NetService.Instance.Req(reqWupTaf);

                LogHelper.LogInfo($"getPcGameDetail start, gameId:{gameId}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void OnGetPcGameDetailRsp(TafRsp obj)
        {
            // Its GameId stays 0 unless every check passes. The finally block uses that to choose
            // between showing the details and the "not found" page.
            GameInfo tempInfo = new GameInfo();
            bool needAutoClick = false;
            try
            {
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogHelper.LogError($"getPcGameDetail fail, obj.iSuccess:{obj.iSuccess}, obj.rspPack is null");
                    return;
                }

                GetPcGameDetailRsp rsp = WupHelper.PacketToResp<GetPcGameDetailRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError("getPcGameDetail fail, rsp is null");
                    return;
                }

                if (obj.retCode != 0)
                {
                    LogHelper.LogError($"getPcGameDetail fail, obj.retCode:{obj.retCode}");
                    return;
                }

                if (rsp.code != 0)
                {
                    LogHelper.LogError($"getPcGameDetail fail, rsp.code:{rsp.code}, rsp.message:{rsp.message}");
                    return;
                }

                if (rsp.gameId <= 0)
                {
                    LogHelper.LogError($"getPcGameDetail fail, rsp.gameId:{rsp.gameId}");
                    return;
                }

                // The context is the needAutoClick flag boxed by ReqPcGameDetail, so it is unboxed
                // straight to bool.
                needAutoClick = (bool)obj.reqContext;

                tempInfo.GameId = rsp.gameId;
                tempInfo.GameName = rsp.gameName;

                tempInfo.GameDesc = rsp.gameIntro;
                // The expand button shows when the intro, laid out at size 12, is taller than 60
                // units. If measuring throws, it shows.
                IsShowTextButton = IsTextOverflow(rsp.gameIntro, 12);

                if (rsp.tags != null)
                {
                    tempInfo.GameTags = rsp.tags;
                }

                // Seconds since the Unix epoch are shown as a UTC date. For example, 0 becomes
                // "1970-01-01".
                UpdateTime = DateTimeOffset.FromUnixTimeSeconds(rsp.updateTime).DateTime.ToString("yyyy-MM-dd");
                Developer = rsp.gamePublisher;

                Version = rsp.adrVersionName;
                // Runs asynchronously. This handler goes on without waiting for the screenshots to
                // load.
                DownLoadScreenShots(rsp.screenshots);

                // The QR code encodes the Android download URL, with 160 passed as its size.
                GameQrCode = OrCodeHelper.GetBitmapCode(rsp.adrDownloadUrl, 160);

                // Activity slots are cleared before being filled, so a game with one activity
                // leaves the second slot empty.
                GameFirstActivity.ClearValue();
                GameSecondActivity.ClearValue();
                if (rsp.actInfos != null && rsp.actInfos.Count > 0)
                {
                    PcGameActConfInfo info = rsp.actInfos[0];
                    GameFirstActivity.EventShortName = info.actName;
                    GameFirstActivity.EventFullName = info.actFullName;
                    GameFirstActivity.JumpUrl = info.jumpUrl;

                    if (rsp.actInfos.Count > 1)
                    {
                        PcGameActConfInfo info2 = rsp.actInfos[1];
                        GameSecondActivity.EventShortName = info2.actName;
                        GameSecondActivity.EventFullName = info2.actFullName;
                        GameSecondActivity.JumpUrl = info2.jumpUrl;
                    }
                }

                string sMd5 = ImageDownLoadHelper.GetUrlMd5(rsp.logo, 150, 0);
                ImageDownLoadHelper.GetFileCacheImageOrDownLoad(sMd5, rsp.logo, 150, 0,
                   (key, image) => {
                       if (key == sMd5)
                       {
                           // The icon is set on tempInfo, which may already be CurrentGameInfo by
                           // the time the image arrives.
                           tempInfo.GameIcon = image;
                       }
                   });

                string sImageMd5 = ImageDownLoadHelper.GetUrlMd5(rsp.mainPic, 0, 0);
                ImageDownLoadHelper.GetFileCacheImageOrDownLoad(sImageMd5, rsp.mainPic, 0, 0,
                   (key, image) =>
                   {
                       if (key == sImageMd5)
                       {
                           GameBgImage = image;
                       }
                   });

                // A postStatus of 2 marks the game as pre-release, and the same status is also
                // passed to the game manager model.
                IsPreRelease = (rsp.postStatus == 2);

                GameManageModel gameInfo = new GameManageModel
                {
                    GameType = rsp.gameType,
                    PostStatus = rsp.postStatus,
                    IsReserved = (rsp.isReserve == 1) ? true : false,
                    ApkInfo = rsp.apkInfo,
                    GameId = rsp.gameId.ToString(),
                    PackageName = rsp.adrPackageName,
                    GameName = rsp.gameName,
                    GameIcon = rsp.logo
                };

                // The first activity name becomes the event tag shown with the game. With no
                // activities the tag is left unset.
                if (rsp?.actInfos?.Count > 0)
                {
                    gameInfo.GameEventTag = rsp.actInfos[0].actName;
                }
                
                var appGameInfo = GamesManager.Instance.AddGame(gameInfo);
                tempInfo.AppGameInfo = appGameInfo;

                LogHelper.LogInfo($"getPcGameDetail finish, gameId:{rsp.gameId}, gameName:{rsp.gameName}, adrPackageName:{rsp.adrPackageName}, " +
                    $"游戏是否上线：{rsp.postStatus}, screenshotType:{rsp.screenshotType}, adrDownloadUrl:{rsp.adrDownloadUrl}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            finally
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    // Only a response that passed validation replaces CurrentGameInfo. Otherwise
                    // the previous object stays and the "not found" page is shown.
                    if (tempInfo.GameId > 0)
                    {
                        CurrentGameInfo = tempInfo;
                        //需要自动点击下载按钮
                        if (needAutoClick && tempInfo.AppGameInfo != null && tempInfo.AppGameInfo.AppState.IsAbleToAutoGet())
                        {
                            GameBtnClick?.Invoke(true);
                        }
                    }
                    IsShowDefault = !(tempInfo.GameId > 0);
                    // The main view scrolls to the top after every detail response, successful or
                    // not.
                    MainScrollViewerToHome?.Invoke();
                });
            }
        }

        /// <summary>
        /// Loads each screenshot at height 356, from the file cache first and by download when
        /// missing. Images are loaded one after another in list order. Failed images are skipped.
        /// </summary>
        private async void DownLoadScreenShots(List<string> urls)
        {
            try
            {
                if (urls == null)
                {
                    return;
                }

                List<GameDetailImageInfo> images = new List<GameDetailImageInfo>();

                foreach (var item in urls)
                {
                    BitmapImage image = ImageFunc.GetCacheImageFromFile(item, 0, 356);

                    if (image == null)
                    {
                        image = await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo()
                        {
                            Url = item,
                            BusinessName = "gamepage",
                            SaveFile = true,
                            ImageWidth = 0,
                            ImageHeight = 356
                        });
                    }

                    if (image != null)
                    {
                        GameDetailImageInfo detail = new GameDetailImageInfo();

                        // Images wider than 400 pixels get a fixed width of 632. Narrower ones
                        // keep the default width of GameDetailImageInfo.
                        if (image.PixelWidth > 400)
                        {
                            //详情页左右压缩留白20*2，设计左右各留白65
                            detail.ImageWidth = 632;
                        }

                        detail.Img = image;
                        images.Add(detail);
                    }
                }

                // The list is replaced only when at least one image loaded. Otherwise the cleared
                // list from ClearData stays.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() => {
                    if (images.Count > 0)
                    {
                        GameImageList = new ObservableCollection<GameDetailImageInfo>(images);
                    }
                });

                LogHelper.LogInfo($"DownLoadScreenShots finish, urls Count:{urls.Count}, GameImageList:{GameImageList.Count}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private readonly Typeface _typeface = new Typeface(new FontFamily("微软雅黑"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);

        /// <summary>
        /// Measures the text with the stored typeface at the given size and the current DPI scale,
        /// without wrapping width. A result taller than 60 counts as overflow, and an exception
        /// also counts as overflow.
        /// </summary>
        private bool IsTextOverflow(string sNick, int iFontSize)
        {
            try
            {
                var formatText = new FormattedText(sNick, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, _typeface, iFontSize, Brushes.White, DPIHelper.GetDpiScale());
                return formatText.Height > 60;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return true;
        }

        private bool _isShowTextButton = true;
        public bool IsShowTextButton
        {
            get { return _isShowTextButton; }
            set { SetProperty(ref _isShowTextButton, value); }
        }
    }
}
