/*
 * Shows a ranking popup for one activity and keeps it current with a 60-second timer. ShowWindow
 * binds one RankingViewDataSingle to both the window and its RankList child, resets it, starts the
 * timer and refreshes at once. Each refresh starts the resource download and sends two network
 * requests, one for the presenter's own rank and one for the top ten. Response callbacks marshal
 * onto the UI thread before touching the view model, because timer ticks and network replies can
 * arrive on other threads. Closing stops the timer so that no further refresh runs.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Zenterix.RoomExtra.DIYActivity.ViewModel;
using Wup;

namespace Zenterix.RoomExtra.DIYActivity.Win
{
    /// <summary>
    /// RankingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RankingWindow : Window
    {
        /// <summary>
        /// ShowWindow sets this from the activity data and every refresh reads it, so timer ticks
        /// use the rank id from the most recent ShowWindow call.
        /// </summary>
        public int iRequestRankId { get; set; }

        /// <summary>
        /// Created once and shared with RankList. Its properties are overwritten in place rather
        /// than the object being replaced, so both bindings stay on the same instance.
        /// </summary>
        RankingViewDataSingle rankViewData = new RankingViewDataSingle();

        /// <summary>
        /// The interval is 60000 ms. Elapsed runs on a thread-pool thread, not the UI thread, and
        /// the timer is started only from ShowWindow.
        /// </summary>
        System.Timers.Timer _updateTick = new System.Timers.Timer(60000);

        public RankingWindow()
        {
            InitializeComponent();
            _updateTick.Elapsed += CheckTimer_Elapsed;
            // Row clicks in the child list are routed to JumpChannel.
            RankingWndlist.actJumpChannel = JumpChannel;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The timer is stopped before closing so that no refresh fires after the window is
                // gone; unlike CloseRankingViewWin, this path does not reset the list.
                if (_updateTick.Enabled)
                {
                    _updateTick.Stop();
                }
                this.Close();
            }
            catch (Exception ex)
            {
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove needs the left button held down, so this check keeps it from being
                // called otherwise. The user can drag the window from any area that does not
                // handle the click itself.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception ex)
            {
            }

        }

        public void ResetRanklistDefault()
        {
            try
            {
                // Clears the shown rank, score and rows while new data loads. Clear acts on
                // whichever collection is current, including one put in place by a rank-list
                // response.
                rankViewData.anchorRankInfo.iRank = 0;
                rankViewData.anchorRankInfo.iScore = 0;
                //不要申请新的集合 直接重置源集合
                rankViewData.vAnchorRankList.Clear();
            }
            catch (Exception ex)
            {
            }
        }


        //主界面点击弹出排行榜
        public void ShowWindow(ActivityDIYData diyData, RankingViewData anchorInfo)
        {
            try
            {
                // The order matters. The anchor info must be in place before ResetRanklistDefault
                // and RefreshRankingView, which write and read it, and the DataContext is set
                // before the refresh so that responses land on the bound object.
                iRequestRankId = diyData.iRankId;
                rankViewData.activityDIYData = diyData;
                rankViewData.anchorRankInfo = anchorInfo;

                ResetRanklistDefault();

                this.DataContext = rankViewData;
                RankingWndlist.InitDataContext(rankViewData);
                // Reopening while the timer is running does not restart it, so the next tick keeps
                // its original schedule.
                if (!_updateTick.Enabled)
                {
                    _updateTick.Start();
                }
                scrollviewRankInfo.ScrollToHome();
                RefreshRankingView();
                this.Show();
            }
            catch (Exception ex)
            {
            }
        }

        public void CloseRankingViewWin()
        {
            // The work is posted to the UI thread, so this can be called from any thread, and it
            // returns before the window has actually closed.
            try
            {
                //此处不需要判断关闭时间，无论如何UI线程关闭定时器
                BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (_updateTick.Enabled)
                        {
                            _updateTick.Stop();
                        }
                        ResetRanklistDefault();
                        this.Close();
                    }

                    catch (Exception ex)
                    {
                    }
                });
            }
            catch (Exception ex)
            {
            }
        }

        public void JumpChannel(long lJmpTid, long lJmpSid, long lJmpPid)
        {
        }

        private void CheckTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Runs on the timer's thread-pool thread; the requests it sends marshal their
                // results onto the UI thread themselves.
                RefreshRankingView();
            }
            catch
            {
            }
        }

        //新加的接口调用，不再申请定时器
        public void RefreshRankingView()
        {
            try
            {
                BelvaTra.Log.Logging.Impl.Info($"activitydiy: 刷新请求数据 rankid={iRequestRankId}");
                // The download, the header request and the list request start in this order but
                // finish independently, and each response updates only its own part of the view
                // model.
                StartDownloadResuouce();
                RequestActivityAnchorHeader(iRequestRankId);
                RequestActivityRankList(iRequestRankId);
            }
            catch (Exception ex)
            {
            }
        }

        //请求主播排行信息(自己的排行信息)
        internal void RequestActivityAnchorHeader(int nRankId)
        {
            // Asks for a single row about the presenter: lPid and lUid both carry the presenter's
            // id, so the reply holds that presenter's own rank rather than the top of the board.
            ActCommonRank.GetRankReq req = new ActCommonRank.GetRankReq();
            req.iRankId = nRankId;
            req.iRankSize = 1;
            req.iRankType = 0;
            req.lPid = rankViewData.anchorRankInfo.lPid;
            req.lUid = rankViewData.anchorRankInfo.lPid;
            req.iDay = 0;

            BelvaTra.Log.Logging.Impl.Info($"activitydiy: rankid={nRankId},lPid={req.lPid}, lUid={req.lUid}");

            BelvaTra.Net.TafReq rqAnchorHeader = new BelvaTra.Net.TafReq()
            {
                Pack = WupHelper.MakeupPacket(req, "ActivityUIServer", "getUserCommonRank")
            };

            rqAnchorHeader.ActOnCall += (UniPacket pack, int id, int ret, object tempobj) =>
            {
                try
                {
                    // A null response ends the callback and leaves the view unchanged.
                    var rsp = WupHelper.PacketToResp<ActCommonRank.GetUserRankRsp>(pack);

                    if (null == rsp)
                    {
                        return;
                    }
                    if (rsp != null)
                    {
                        BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                int iRet = rsp.iRet;
                                int iEndTime = rsp.iEndTime;
                                int iStatus = rsp.iStatus;

                                // Only a positive iRet counts as an error and leaves the previous
                                // header values in place; zero and negative values go on to update
                                // the header.
                                if (iRet > 0)
                                {
                                    //错误处理
                                    string strInfo = $"activitydiy: AnchorHeader return error retVal={iRet},iEndTime={iEndTime}, iStatus={iStatus}";
                                    BelvaTra.Log.Logging.Impl.Info(strInfo);
                                    return;
                                }

                                //得到头部Model
                                RankingViewData anchorHearderModel = new RankingViewData();
                                ActCommonRank.RankItem rankItem = rsp.tRank;


                                // Only the living flag, rank and score are copied onto the
                                // existing anchorRankInfo; its ids, name and picture stay as they
                                // were passed to ShowWindow.
                                ParseRankItem(ref anchorHearderModel, ref rankItem);

                                //注意设置属性不要改动
                                rankViewData.anchorRankInfo.bRankAnchorLiving = anchorHearderModel.bRankAnchorLiving;
                                rankViewData.anchorRankInfo.iRank = anchorHearderModel.iRank;
                                rankViewData.anchorRankInfo.iScore = anchorHearderModel.iScore;

                                string strInfo2 = $"activitydiy: AnchorHeader return succeed retVal={iRet},iEndTime={iEndTime}, iStatus={iStatus},name={anchorHearderModel.sNickName},icore={anchorHearderModel.iScore},iRank={anchorHearderModel.iRank}";
                                BelvaTra.Log.Logging.Impl.Info(strInfo2);
                            }
                            catch (Exception ex)
                            {
                            }
                        });
                    }
                }
                catch { }

            };
            BelvaTra.Net.NetImpl.Req(rqAnchorHeader);
        }

        /// <summary>
        /// Copies a server rank item into a view row, mapping sLogoUrl to sHeaderPicUrl. A row
        /// counts as live only when both lTid and lSid are positive. For example, tid 5 with sid 0
        /// leaves bRankAnchorLiving at its earlier value, which is false for a new row.
        /// </summary>
        public void ParseRankItem(ref RankingViewData rankingData, ref ActCommonRank.RankItem rankItem)
        {
            rankingData.lUid = rankItem.lUid;
            rankingData.lTid = rankItem.lTid;
            rankingData.lSid = rankItem.lSid;
            if (rankingData.lTid > 0 && rankingData.lSid > 0)
            {
                rankingData.bRankAnchorLiving = true;
            }
            rankingData.lYYId = rankItem.lYYId;
            rankingData.iScore = rankItem.iScore;
            rankingData.iRank = rankItem.iRank;
            rankingData.sNickName = rankItem.sNickName;
            rankingData.iGameId = rankItem.iGameId;
            rankingData.iRoomId = rankItem.iRoomId;
            rankingData.sHeaderPicUrl = rankItem.sLogoUrl;
        }

        //请求排行榜数据
        internal void RequestActivityRankList(int nRankId)
        {
            ActCommonRank.GetRankReq req = new ActCommonRank.GetRankReq();
            req.iRankId = nRankId;
            req.iRankSize = 10;//拉取10条
            req.iRankType = 0;
            req.lPid = rankViewData.anchorRankInfo.lPid;
            req.lUid = 0;

            req.iDay = 0;

            string strInfo3 = $"activitydiy: rankid={nRankId},lPid={req.lPid}, lUid={req.lUid}";
            BelvaTra.Log.Logging.Impl.Info(strInfo3);

            BelvaTra.Net.TafReq rqRankList = new BelvaTra.Net.TafReq()
            {
                Pack = WupHelper.MakeupPacket(req, "ActivityUIServer", "getCommonRank")
            };

            rqRankList.ActOnCall += (UniPacket pack, int id, int ret, object tempobj) =>
            {
                try
                {
                    var rsp = WupHelper.PacketToResp<ActCommonRank.GetRankRsp>(pack);

                    if (null == rsp)
                    {
                        return;
                    }
                    if (rsp != null)
                    {
                        BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                int iRet = rsp.iRet;
                                int iEndTime = rsp.iEndTime;
                                int iStatus = rsp.iStatus;
                                int iFromRankId = rsp.vRank.iRankId;

                                if (iRet > 0)
                                {
                                    //错误处理
                                    string strInfo1 = $"activitydiy: RankingList retVal={iRet},iEndTime={iEndTime}, iStatus={iStatus}, iRankId={iFromRankId}";
                                    BelvaTra.Log.Logging.Impl.Info(strInfo1);
                                    return;
                                }
                                // Each successful reply replaces vAnchorRankList with a new
                                // collection rather than editing the existing one.
                                ObservableCollection<RankingViewData> currentList = new ObservableCollection<RankingViewData>();
                                // At most ten rows are kept even if the server sends more: 15
                                // items give 10 rows, and 3 give 3.
                                for (int index = 0; index < rsp.vRank.vList.Count && index < 10; index++)
                                {
                                    RankingViewData tempModel = new RankingViewData();
                                    ActCommonRank.RankItem rankItem = rsp.vRank.vList.ElementAt(index);
                                    ParseRankItem(ref tempModel, ref rankItem);
                                    currentList.Add(tempModel);
                                }
                                //更新到显示列表
                                rankViewData.vAnchorRankList = currentList;
                                string strInfo2 = $"activitydiy: rankid={iFromRankId},rankListCount={rankViewData.vAnchorRankList.Count}";
                                BelvaTra.Log.Logging.Impl.Info(strInfo2);

                            }
                            catch (Exception ex)
                            {
                            }
                        });
                    }
                }
                catch { }

            };

            BelvaTra.Net.NetImpl.Req(rqRankList);
        }

        //下载资源 并且给后台数据 tDIYResourceData 赋值
        public void StartDownloadResuouce()
        {
            try
            {
                var item = rankViewData.activityDIYData;
                // Runs only when iBtnClickJump is 2 and at least one zip URL exists, and it uses
                // only the first URL together with sHash. Every refresh calls this, so a new
                // download starts on each timer tick too.
                if (item.iBtnClickJump == 2 && item.vResourceZipUrlList.Count > 0)
                {
                    var downLoadAct = new DownloadDIYConfig()
                    {

                        actSucceed = (Object obj) =>
                        {
                            // 注意这个回调 与下载动画的回调是一样的 obj是 RankingViewDIYResourceData
                            ViewModel.RankingViewDIYResourceData resourceData = obj as ViewModel.RankingViewDIYResourceData;
                            // A success callback whose object is not a RankingViewDIYResourceData
                            // is logged and ignored.
                            if (resourceData == null)
                            {
                                string StrLog = $"activitydiy:下载回调,但是参数为空,rankid={item.iRankId},enterName={item.sEnterName}";
                                BelvaTra.Log.Logging.Impl.Info(StrLog);
                                return;
                            }
                            // The assignment to tDIYResourceData is posted to the UI thread, in
                            // the same way as the rank responses.
                            BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                            {
                                string Strlog = $"activitydiy:下载回调,给tDIYResourceData赋值,rankid={item.iRankId},enterName={item.sEnterName}";
                                BelvaTra.Log.Logging.Impl.Info(Strlog);
                                item.tDIYResourceData = resourceData;
                            });
                        }
                    };
                    downLoadAct.StartDownload(item.iRankId, item.vResourceZipUrlList[0], item.sHash);
                }
            }
            catch (Exception ex)
            {
            }
        }

    }
}
