/*
 * Backs the movie hub window: it requests one page of recommended items, accepts only the reply to
 * the latest request, rebuilds the bound movie list on the UI thread and posts a StartWatching
 * message when an item is played. ReqMovieList records the request id that OnRspMovieList later
 * compares. The reply is unpacked on a worker thread, and each item's action string is parsed by
 * AnalysisActionString into ids. The window given to the constructor is kept so PlayMovieCmd can
 * close it, and msgBusImpl_ both subscribes to room messages and carries the play message.
 */
namespace NORVETOR.WatchWithChattingComponent.Module.MovieHub
{
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using System;
    using PeldaVo.Base.Protocal;
    using PeldaVo.Base.User;

    using BelvaTra.MsgBus;
    using BelvaTra.UI;
    using BelvaTra.Log;
    using BelvaTra.Net;

    using PeldaVo.Base.Protocal.Business;
    using Wup;
    using Wup.Jce;
    using System.Threading;
    using Module.MovieHub.Model;
    using NORVETOR.WatchWithChattingComponent.Taf.InterCommunicate;

    public class MovieHubVM : ViewModelBase
    {
        // 最大页数
        private int _iMaxPageCount = 0;
        // 消息订阅实现
        private MsgBusImpl msgBusImpl_ { get; set; } = new MsgBusImpl();

        /// <summary>
        /// 电影列表
        /// </summary>
        public ObservableCollection<MovieListItem> vMovieList
        {
            get
            {
                return _vMovieList;
            }
            set { this.Set(() => this.vMovieList, ref _vMovieList, value); }
        }
        private ObservableCollection<MovieListItem> _vMovieList = new ObservableCollection<MovieListItem>();

        /// <summary>
        /// 当前页[从0开始]
        /// </summary>
        public int iCurrentPage { get { return _iCurrentPage; } set { this.Set(() => this.iCurrentPage, ref _iCurrentPage, value); } }
        private int _iCurrentPage = 1;

        public int iMaxPageCount { get { return _iMaxPageCount; } set { this.Set(() => this.iMaxPageCount, ref _iMaxPageCount, value); } }

        /// <summary>
        /// Id of the latest outstanding request; holds -1 until the first ReqMovieList call.
        /// </summary>
        int iLastReqId = -1;
        MovieListItem selectedItem_ = null;
        MovieHubWin movieHubWin_ = null;
        /// <summary>
        /// The window is kept for PlayMovieCmd to close; Init starts the bus subscription, and an
        /// exception during construction is discarded so the window still gets a view model.
        /// </summary>
        public MovieHubVM(MovieHubWin win)
        {
            try
            {
                movieHubWin_ = win;
                Init();
            }
            catch
            {
            }
        }

        private void Init()
        {
            try
            {
                // The subscription runs on its own thread, so the constructor returns without
                // waiting for it, and IsBackground keeps that thread from holding the process open
                // at exit.
                new Thread(() =>
                {
                    try
                    {
                        // 订阅消息
                        var vRegisters = new List<string>
                        {
                            typeof(LoadTypeRoomContent).ToString(),  // 房间基本信息
                            typeof(ExitRoomNotice).ToString()   // 被动退出直播间
                        };
                        msgBusImpl_.vRegisters = vRegisters;
                        // The receiver and type list are set before RegiserMsg is called, the last
                        // step of the subscription.
                        msgBusImpl_.InvokeBusRecv = _onBuscRecvMsg;
                        msgBusImpl_.RegiserMsg();
                    }
                    catch
                    {
                    }
                })
                { IsBackground = true }.Start();
            }
            catch
            {
            }
        }

        private void _onBuscRecvMsg(JceStruct jce, IMsgBus bus)
        {

        }

        /// <summary>
        /// 请求影片
        /// </summary>
        public void ReqMovieList(int page)
        {
            try
            {
                // The page is stored before sending, so the bound current page changes even if no
                // reply arrives.
                iCurrentPage = page;
                // The inner request carries the user id and fixed content and game values; the PC
                // wrapper below adds the page number and is the object that gets packed.
                ZENTERIX.UserRecListReq vstReq = new ZENTERIX.UserRecListReq();
                vstReq.tId = UserService.Instance.UserId();
                vstReq.iContentType = 0; // 固定值，代表最聚集的列表
                vstReq.iGameId = 2135; // 剧集
                vstReq.tLocation = new ZENTERIX.LocationPos();
                vstReq.sFilterTagId = "";

                ZENTERIX.PcUserRecListReq vstPcReq = new ZENTERIX.PcUserRecListReq();
                vstPcReq.iPage = page;
                vstPcReq.tSubReq = vstReq;

                var vstTafReq = new TafReq();
                // Packed with the "mobileui" and "getPcRecListByGame" names; OnRspMovieList is
                // attached before the request is sent.
                vstTafReq.reqPack = WupHelper.MakeupPacket(vstPcReq, "mobileui", "getPcRecListByGame");
                vstTafReq.OnCallRsp += OnRspMovieList;

                // 记录需要等待响应的Req，只有匹配的Rsp到达时，才处理
                iLastReqId = NetService.Instance.Req(vstTafReq);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取电影列表响应
        /// </summary>
        private void OnRspMovieList(TafRsp obj)
        {
            try
            {
                // A reply is dropped when it failed, has no packet, or its RequestId differs from
                // iLastReqId: after clicks on page 2 and then page 3, a late reply for page 2 is
                // ignored and cannot overwrite page 3. Stale replies are logged the same way as
                // failures.
                if (obj.iSuccess != 0 || obj.rspPack == null || iLastReqId != obj.rspPack.RequestId)
                {
                    LogUtils.Error("WatchWithChattingCom", $"getPcRecListByGame error, retCode={obj.retCode}");
                    return;
                }

                // Unpacking runs on a new thread, and only the collection changes are passed to
                // Helper.InvokeOnUIAsync, because the list is the window's binding source.
                var thread = new Thread(() =>
                {
                    var rsp = WupHelper.PacketToResp<ZENTERIX.PcUserRecListRsp>(obj.rspPack);

                    if (rsp == null || rsp.tSubRsp == null)
                    {
                        LogUtils.Error("WatchWithChattingCom", $"getPcRecListByGame error, rsp == null || rsp.tSubRsp == null");
                        return;
                    }

                    // 保存页数
                    iMaxPageCount = rsp.iMaxPage + 1;

                    // 将影片添加到列表
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            // Clearing first makes each accepted reply replace the previous page
                            // instead of appending to it.
                            vMovieList.Clear();
                            foreach (var item in rsp.tSubRsp.vItems)
                            {
                                var data = new MovieListItem();
                                // CRLF is replaced before LF, so "A\r\nB" becomes "A B" with one
                                // space; the reverse order would leave a carriage return in the
                                // title.
                                data.sMovieName = item.sTitle.Replace("\r\n", " ").Replace("\n", " ");
                                data.sNick = item.sNickName;
                                data.sAvatarUrl = item.sAvatar;
                                data.sVideoUrl = item.sCoverUrl;
                                var Dict = AnalysisActionString(item.sAction);
                                // Each key is optional and a missing key leaves its field at zero;
                                // a value that long.Parse or int.Parse rejects throws and ends the
                                // loop, keeping earlier items and dropping later ones.
                                if(Dict != null && Dict.Count > 0)
                                {
                                    if (Dict.ContainsKey("channelid"))
                                    {
                                        data.lChannelId = long.Parse(Dict["channelid"].ToString());
                                    }
                                    if (Dict.ContainsKey("subid"))
                                    {
                                        data.lSubchannel = long.Parse(Dict["subid"].ToString());
                                    }
                                    if (Dict.ContainsKey("liveuid"))
                                    {
                                        data.lPid = long.Parse(Dict["liveuid"].ToString());
                                    }
                                    if (Dict.ContainsKey("sourcetype"))
                                    {
                                        data.iSourceType = int.Parse(Dict["sourcetype"].ToString());
                                    }
                                }
                                vMovieList.Add(data);
                                
                            }
                        }
                        catch
                        {
                        }
                    });
                });

                thread.Start();
            }
            catch
            {

            }
        }
        /// <summary>
        /// 解析影片可播放url
        /// </summary>
        /// <param name="sAction">可播放url</param>
        /// <returns></returns>
        private Dictionary<string, string> AnalysisActionString(string sAction)
        {
            Dictionary<string, string> retData = new Dictionary<string, string>();
            try
            {
                if (sAction == null || sAction.Length == 0)
                {
                    return retData;
                }
                if (!sAction.Contains("?"))
                {
                    return retData;
                }
                char Spliter = '?';
                string[] gameIdArray = sAction.Split(Spliter);
                if (gameIdArray == null || gameIdArray.Length != 2)
                {
                    return retData;
                }
                Spliter = '&';
                string[] vallArray = gameIdArray[1].Split(Spliter);
                if (vallArray == null || vallArray.Length < 1 )
                {
                    return retData;
                }

                Spliter = '=';
                for (int i = 0; i < vallArray.Length; i++)
                {
                    var item = vallArray[i];
                    // Pieces without '=' or with more than one '=' are skipped, while "a=" keeps
                    // an empty value. A repeated key makes Add throw, and the catch below returns
                    // only the pairs added before it.
                    if (item.Contains("="))
                    {
                        string[] entryval = item.Split(Spliter);
                        if (entryval != null && entryval.Length == 2)
                        {
                            retData.Add(entryval[0], entryval[1]);
                        }
                    }
                }
            }
            catch
            {

            }
            return retData;
        }

        #region 播放
        private DelegateCommand _playMovieCmd = null;
        /// <summary>
        /// 播放剧集
        /// </summary>
        public DelegateCommand PlayMovieCmd
        {
            get
            {
                // Created on first access and reused; a parameter that is not a MovieListItem is
                // logged and ignored.
                return _playMovieCmd ?? (_playMovieCmd = new DelegateCommand(obj =>
                {
                    try
                    {
                        var movieItem = obj as MovieListItem;
                        if (movieItem == null)
                        {
                            LogUtils.Error("WatchWithChattingCom", "movieItem == null");
                            return;
                        }
                        // The hub window closes before the message is posted; lPid comes from the
                        // item's liveuid value and becomes the presenter uid in StartWatching.
                        movieHubWin_?.Close();
                        selectedItem_ = movieItem;

                        var vStartWatching = new StartWatching()
                        {
                            lPresenterUid = selectedItem_.lPid,
                            sMovieName = selectedItem_.sMovieName
                        };

                        msgBusImpl_.PostMsg(vStartWatching);
                    }
                    catch
                    {
                    }
                }));
            }
        }
        #endregion
    }
}
