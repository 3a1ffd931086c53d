/*
 * Hosts a draggable ranking window for one activity rank. ShowWindow stores the activity data and
 * the current anchor, binds them to the window and its RankList, starts a 60-second timer and
 * triggers a first refresh. Each refresh may download DIY resources and then sends two requests to
 * ActivityUIServer: one for the anchor's own rank and one for the top ten. Responses arrive on
 * network callbacks and are moved to the UI thread before they touch rankViewData. That one view
 * model is shared by the window, the list control and both requests. Closing stops the timer and
 * clears the rank data.
 */
using BelvaTra.UI;
using Zenterix.ExtraBoxs.Module.DIYActivity.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Drawing.Imaging;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.Win
{
    /// <summary>
    /// RankingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RankingWindow : Window
    {
        /// <summary>
        /// Both rank requests read this, so ShowWindow sets it before the first refresh.
        /// </summary>
        public int iRequestRankId { get; set; }
        /// <summary>
        /// Created once and reused across every ShowWindow call. Only the objects it points to are
        /// replaced.
        /// </summary>
        RankingViewDataSingle rankViewData = new RankingViewDataSingle();

        /// <summary>
        /// The interval is 60 * 1000 ms, one minute. Elapsed is raised on a thread-pool thread, not
        /// the UI thread.
        /// </summary>
        System.Timers.Timer _updateTick = new System.Timers.Timer(60 * 1000);

        #region win evts

        public RankingWindow()
        {
            InitializeComponent();

            _updateTick.Elapsed += CheckTimer_Elapsed;
            // Rows clicked in the embedded list are routed to JumpChannel.
            RankingWndlist.actJumpChannel = new Action<Int64, Int64, Int64>(JumpChannel);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _updateTick.Stop();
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

                // DragMove throws unless the left button is down, so the press is checked first.
                // This lets the window be dragged from any point not handled by a child control.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion


        //清楚排行榜数据
        public void ResetRanklistDefault()
        {
            try
            {
                // Zeroes the rank and score on whatever object anchorRankInfo holds. After
                // ShowWindow, that is the anchorInfo the caller passed in.
                rankViewData.anchorRankInfo.iRank = 0;
                rankViewData.anchorRankInfo.iScore = 0;
                // Clears the collection in place. A later rank-list response swaps in a new
                // collection instead.
                rankViewData.vAnchorRankList.Clear();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        ///  展现窗口， 总控制。
        /// </summary>
        /// <param name="diyData"></param>
        /// <param name="anchorInfo"></param>

        //active diy参数
        //anchorinfo当前主播信息
        public void ShowWindow(ActivityDIYData diyData,RankingViewData anchorInfo)
        {
            try
            {
                // The rank id and the anchor must be stored before RefreshRankingView, because the
                // requests read iRequestRankId and anchorRankInfo.lPid.
                this.iRequestRankId = diyData.iRankId;
                rankViewData.activityDIYData = diyData;
                rankViewData.anchorRankInfo = anchorInfo;

                // Runs after the new anchor is assigned, so that the caller's anchorInfo starts
                // with rank 0 and score 0 until the header response fills them.
                ResetRanklistDefault();
                this.DataContext = rankViewData;
                RankingWndlist.InitDataContext(rankViewData);

                // The guard keeps a repeated ShowWindow call from starting a timer that is already
                // running.
                if (!_updateTick.Enabled)
                {
                    _updateTick.Start();
                }

                // Scrolls back to the top, because a reused window may still show the previous
                // scroll position.
                scrollviewRankInfo.ScrollToHome();
                RefreshRankingView();

                this.Show();
            }
            catch (Exception ex)
            {
            }
        }

        //关闭窗口
        public void CloseRankingViewWin()
        {
            try
            {
                // Marshalled to the UI thread so callers on any thread can close the window. Stop,
                // reset and Close then run in that order on the UI thread.
                BelvaTra.UI.Helper.InvokeOnUIAsync(new Action(() =>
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
                    catch (Exception ex) { }
                }));
            }
            catch (Exception ex)
            {
            }
        }

        public void JumpChannel(Int64 lJmpTid, Int64 lJmpSid, Int64 lJmpPid)
        {
        }

        /// <summary>
        /// Called every minute from the timer's thread. The requests only touch the UI from their
        /// callbacks, which are posted back to the UI thread.
        /// </summary>
        void CheckTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                RefreshRankingView();
            }
            catch { }
        }

        //for refresh rankview
        public void RefreshRankingView()
        {
            try
            {
                LogHelper.LogInfo(string.Format("activitydiy: 刷新请求数据 rankid={0}", this.iRequestRankId));
                // The download is started before the two requests, but all three complete
                // independently, in no fixed order.
                StartDownloadResuouce();
                RequestActivityAnchorHeader(this.iRequestRankId);
                RequestActivityRankList(this.iRequestRankId);
            }
            catch (Exception ex)
            {

            }
        }

        internal void RequestActivityAnchorHeader(int nRankId)
        {
            ActCommonRank.GetRankReq req = new ActCommonRank.GetRankReq();
            req.iRankId = nRankId;
            // Asks for one entry, the anchor's own rank, as opposed to the ten requested by
            // RequestActivityRankList.
            req.iRankSize = 1;
            req.iRankType = 0;
            req.lPid = rankViewData.anchorRankInfo.lPid;
            // The anchor's lPid is used as both lPid and lUid.
            req.lUid = rankViewData.anchorRankInfo.lPid;
            req.iDay = 0;
            LogHelper.LogInfo(string.Format("activitydiy: rankid={0},lPid={1}, lUid={2}", nRankId, req.lPid, req.lUid));

            BelvaTra.Net.TafReq tReq = new BelvaTra.Net.TafReq();
            tReq.reqPack = Wup.WupHelper.MakeupPacket(req, "ActivityUIServer", "getUserCommonRank");
            tReq.OnCallRsp += (BelvaTra.Net.TafRsp objRsp) =>
            {
                try
                {
                    // The response callback is where the packet is decoded. A packet that decodes
                    // to null ends the call with nothing changed.
                    var objDataRsp = Wup.WupHelper.PacketToResp<ActCommonRank.GetUserRankRsp>(objRsp.rspPack);
                    if (objDataRsp == null) { return; }

                    if (objDataRsp != null)
                    {
                        // Decoded data is applied on the UI thread because anchorRankInfo is bound
                        // to the window.
                        BelvaTra.UI.Helper.InvokeOnUIAsync(new Action(() =>
                        {
                            try
                            {
                                var retVal = objDataRsp.iRet;
                                var iEndTime = objDataRsp.iEndTime;
                                var iStatus = objDataRsp.iStatus;

                                // A positive iRet is treated as failure and leaves the previous
                                // anchor values in place. Zero or negative values are accepted.
                                if (retVal > 0)
                                {
                                    //失败的情况
                                    LogHelper.LogInfo(string.Format("activitydiy: AnchorHeader return error retVal={0},iEndTime={1}, iStatus={2}", retVal, iEndTime, iStatus));
                                    return;
                                }
                                var rankData = new RankingViewData();
                                var rankItem = objDataRsp.tRank;
                                ParseRankItem(ref rankData, ref rankItem);

                                // Only the living flag, rank and score are copied into the
                                // existing anchor object, so its ids and name stay as the caller
                                // supplied them.
                                rankViewData.anchorRankInfo.bRankAnchorLiving = rankData.bRankAnchorLiving;
                                rankViewData.anchorRankInfo.iRank = rankData.iRank;
                                rankViewData.anchorRankInfo.iScore = rankData.iScore;
                                LogHelper.LogInfo(string.Format("activitydiy: AnchorHeader return succeed retVal={0},iEndTime={1}, iStatus={2},name={3},icore={4},iRank={5}", retVal, iEndTime, iStatus, rankData.sNickName, rankData.iScore, rankData.iRank));
                            }
                            catch (Exception ex)
                            {
                            }
                        }));
                    }
                }
                catch
                {
                }
            };
            BelvaTra.Net.NetService.Instance.Req(tReq);
        }

        /// <summary>
        /// Copies a server rank item into a view row field by field. The server's sLogoUrl becomes
        /// sHeaderPicUrl.
        /// </summary>
        public void ParseRankItem(ref RankingViewData rankingData, ref ActCommonRank.RankItem rankItem)
        {
            rankingData.lUid = rankItem.lUid;
            rankingData.lTid = rankItem.lTid;
            rankingData.lSid = rankItem.lSid;

            // The living flag is set only when both ids are positive. For lTid=5 and lSid=0 it is
            // not set and keeps whatever value the new RankingViewData starts with.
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

        //请求rank列表
        internal void RequestActivityRankList(int nRankId)
        {
            ActCommonRank.GetRankReq req = new ActCommonRank.GetRankReq();
            req.iRankId = nRankId;
            // Requests up to ten rows. The loop below also stops at ten if the server returns
            // more.
            req.iRankSize = 10;
            req.iRankType = 0;
            req.lPid = rankViewData.anchorRankInfo.lPid;
            // lUid 0 here, unlike the header request, which passes the anchor's lPid.
            req.lUid = 0;
            req.iDay = 0;
            LogHelper.LogInfo(string.Format("activitydiy: rankid={0},lPid={1}, lUid={2}", nRankId, req.lPid, req.lUid));

            BelvaTra.Net.TafReq tReq = new BelvaTra.Net.TafReq();
            tReq.reqPack = Wup.WupHelper.MakeupPacket(req, "ActivityUIServer", "getCommonRank");
            tReq.OnCallRsp += (BelvaTra.Net.TafRsp objRsp) =>
            {
                try
                {
                    var objDataRsp = Wup.WupHelper.PacketToResp<ActCommonRank.GetRankRsp>(objRsp.rspPack);
                    if (objDataRsp == null) { return; }

                    if (objDataRsp != null)
                    {
                        BelvaTra.UI.Helper.InvokeOnUIAsync(new Action(() =>
                        {
                            try
                            {
                                var retVal = objDataRsp.iRet;
                                var iEndTime = objDataRsp.iEndTime;
                                var iStatus = objDataRsp.iStatus;
                                // vRank is read before the iRet check, so the failure log can
                                // include its iRankId.
                                var iRankId = objDataRsp.vRank.iRankId;
                                if (retVal > 0)
                                {
                                    //失败的情况
                                    LogHelper.LogInfo(string.Format("activitydiy: RankingList retVal={0},iEndTime={1}, iStatus={2}, iRankId={3}", retVal, iEndTime, iStatus, iRankId));
                                    return;
                                }
                                var rankViewDataList = new ObservableCollection<RankingViewData>();
                                // Copies at most ten entries. For example, 12 returned items give
                                // 10 rows, and 3 give 3 rows.
                                for (int i = 0; i < objDataRsp.vRank.vList.Count && i < 10; i++)
                                {
                                    var rankData = new RankingViewData();
                                    var rankItem = objDataRsp.vRank.vList.ElementAt(i);
                                    ParseRankItem(ref rankData, ref rankItem);
                                    rankViewDataList.Add(rankData);
                                }
                                // Replaces the whole collection rather than editing it, so the
                                // bound list is rebuilt in one step.
                                rankViewData.vAnchorRankList = rankViewDataList;
                                LogHelper.LogInfo(string.Format("activitydiy: rankid={0},rankListCount={1}", iRankId, rankViewData.vAnchorRankList.Count));
                            }
                            catch (Exception ex)
                            {
                            }
                        }));
                    }
                }
                catch
                {
                }
            };
            BelvaTra.Net.NetService.Instance.Req(tReq);
        }


        
        //下载资源
        public void StartDownloadResuouce()
        {
            try
            {
                var activityData = rankViewData.activityDIYData;
                // Resources are fetched only when iBtnClickJump is 2 and at least one zip URL
                // exists. Only the first URL is used, together with sHash.
                if (activityData.iBtnClickJump == 2 && activityData.vResourceZipUrlList.Count>0)
                {
                    //此时需要获取资源文件
                    DownloadDIYConfig downloadDIYConfig = new DownloadDIYConfig()
                    {
                        actSucceed = (object obj) =>
                        {
                            // A callback argument that is not a RankingViewDIYResourceData is
                            // logged and ignored, leaving tDIYResourceData unchanged.
                            var resourceData = obj as RankingViewDIYResourceData;
                            if (resourceData == null) {
                                LogHelper.LogInfo(string.Format("activitydiy:下载回调,但是参数为空,rankid={0},enterName={1}", activityData.iRankId, activityData.sEnterName));
                                return;
                            }
                            // Assigned on the UI thread, because the success callback may run on
                            // another thread.
                            BelvaTra.UI.Helper.InvokeOnUIAsync(new Action(() =>
                            {
                                LogHelper.LogInfo(string.Format("activitydiy:下载回调,给tDIYResourceData赋值,rankid={0},enterName={1}", activityData.iRankId, activityData.sEnterName));
                                activityData.tDIYResourceData = resourceData;
                                return;
                            }));
                        }
                    };
                    
                    // Started again on every refresh, so the download is repeated once a minute
                    // while the window is open.
                    downloadDIYConfig.StartDownload(activityData.iRankId, activityData.vResourceZipUrlList[0], activityData.sHash);
                }
            }
            catch(Exception e)
            {

            }
        }
    }
}
