/*
 * Shows a draggable ranking window for one activity. ShowWindow stores the activity and anchor
 * data and clears the shown rank. It binds one RankingViewDataSingle to both the window and its
 * list control, starts a one-minute timer and refreshes at once. Each refresh may start a resource
 * download, then sends two independent requests to "ActivityUIServer": one for the anchor's own
 * rank and one for the top ten. Their callbacks marshal onto the UI thread before writing into
 * that shared view model. The list control gets JumpChannel as its callback for switching rooms;
 * exceptions throughout are caught and dropped.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Zenterix.WatchFrame.RankingView;
using Zenterix.WatchFrame.RankingView.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using System.Timers;
using GalaSoft.MvvmLight.Threading;

using Zenterix.WatchFrame.RankingView.Ui;

using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdLog;
using Wup;
using CommImpl = Zenterix.MessageBus.CommImpl;
using NetImpl = Zenterix.MessageBus.NetImpl;
using CmdNet = Zenterix.MessageBus.CmdNet;
using CmdLog = Zenterix.MessageBus.CmdLog;

namespace Zenterix.WatchFrame.RankingView.win
{
	/// <summary>
	/// RankingWindow.xaml 的交互逻辑
	/// </summary>
	public partial class RankingWindow : Window
	{
        /// <summary>
        /// Rank id sent by every refresh; it is copied from diyData.iRankId in ShowWindow and stays
        /// 0 until then.
        /// </summary>
        public int iRequestRankId { get; set; }

        /// <summary>
        /// The one instance is kept for the window's lifetime and bound as DataContext in
        /// ShowWindow, while its members (anchorRankInfo, vAnchorRankList, activityDIYData) are
        /// replaced underneath it.
        /// </summary>
        private RankingViewDataSingle rankViewData = new RankingViewDataSingle();
        /// <summary>
        /// Interval is 60000 ms, one minute; System.Timers.Timer raises Elapsed on a thread-pool
        /// thread, not the UI thread.
        /// </summary>
        private Timer _updateTick = new Timer(60000);
		//主展示控件
		public RankingWindow()
		{
            this.InitializeComponent();
            // Subscribed once here; ShowWindow and the close paths only start and stop the timer,
            // so no duplicate handlers accumulate.
            _updateTick.Elapsed += this.CheckTimer_Elapsed;
            //回调，跳转函数
            this.RankingWndlist.actJumpChannel = this.JumpChannel;
         
        }

        /// <summary>
        /// Stops the timer before closing so Elapsed stops sending requests; unlike
        /// CloseRankingViewWin it does not reset the shown rank.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _updateTick.Stop();
                Close();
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

                // WPF's DragMove throws unless the left button is down, hence the state check
                // before it.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Clears rank, score and list so values from an earlier activity do not show until new
        /// responses arrive; anchorRankInfo must already be set, otherwise the exception is
        /// swallowed and nothing is reset.
        /// </summary>
        public void ResetRanklistDefault()
        {
            try
            {
                rankViewData.anchorRankInfo.iRank = 0;
                rankViewData.anchorRankInfo.iScore = 0;
                rankViewData.vAnchorRankList.Clear();
            }
            catch (Exception ex)
            { 
            }
        }

        /// <summary>
        /// Order matters: the rank id and data are stored before the reset writes into
        /// anchorRankInfo, and DataContext is bound before RefreshRankingView so responses land in
        /// the bound objects.
        /// </summary>
        public void ShowWindow(ActivityDIYData diyData,RankingViewData anchorInfo)
		{
            try
            {
                iRequestRankId = diyData.iRankId;
                rankViewData.activityDIYData = diyData;
                rankViewData.anchorRankInfo = anchorInfo;
                ResetRanklistDefault();
                DataContext = rankViewData;
                RankingWndlist.InitDataContext(rankViewData);
                // Guard keeps a second ShowWindow call from restarting an already running timer.
                if (!_updateTick.Enabled)
                {
                    _updateTick.Start();
                }
                // Reopened windows start scrolled to the first rank.
                scrollviewRankInfo.ScrollToHome();
                // Loads data immediately instead of waiting the first 60 seconds for the timer.
                RefreshRankingView();
                Show();
               
            }
            catch (Exception ex)
            {

            }
		}

		/// <summary>
		/// Safe to call from any thread: CheckBeginInvokeOnUI runs the body directly when already
		/// on the UI thread, otherwise queues it to the dispatcher.
		/// </summary>
		public void CloseRankingViewWin()
		{
			try
			{
				DispatcherHelper.CheckBeginInvokeOnUI( () =>
				{
					try
					{
                        if (_updateTick.Enabled)
                        {
                            _updateTick.Stop();
                        }
                        ResetRanklistDefault();
                        Close();
					}
					catch (Exception ex)
					{
					}
				}
				);
			}
			catch (Exception ex)
			{

			}
		}
        /// <summary>
        /// Does nothing when tafRegister marks the current user as anchor; otherwise closes the
        /// window and switches to the given tid/sid/pid.
        /// </summary>
        public void JumpChannel(long lJmpTid, long lJmpSid, long lJmpPid)
        {
            try
            {
                if (null != NetImpl.Impl.tafRegister && NetImpl.Impl.tafRegister.bAnchor)
                {
                    return;
                }

                // Only jumps inside the current pid or when no pid is given: with lRoomPid 100,
                // lJmpPid 200 returns here, while 0 or 100 proceeds.
                if (lJmpPid > 0 && lJmpPid != global::MsgBus.CenterInfo.Instance().lRoomPid)
                {
                    return;
                }

                //关闭窗口
                this.CloseRankingViewWin();
                // When JumpChannel runs off the UI thread the close is only queued, so SwitchRoom
                // may run before the window is actually closed.
                global::MsgBus.CenterInfo.Instance().SwitchRoom(lJmpPid, lJmpTid, lJmpSid, string.Empty);
            }
            catch (Exception ex)
            { 
            }
        }
        private void CheckTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                RefreshRankingView();          
            }
            catch
            {

            }
        }

        /// <summary>
        /// Log, download, header and list run in this order, but the two requests complete
        /// independently and their responses may arrive in either order.
        /// </summary>
        public void RefreshRankingView()
        {
            try
            {
                CmdLog.TafLog logmsg = new CmdLog.TafLog(string.Format("activitydiy: 刷新请求数据 rankid={0}", iRequestRankId), false);
                CommImpl.Impl.PostMessage(logmsg);
                StartDownloadResuouce();
                RequestActivityAnchorHeader(iRequestRankId);
                RequestActivityRankList(iRequestRankId);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Asks getUserCommonRank for one entry, with the anchor's lPid passed as both lPid and
        /// lUid.
        /// </summary>
        public void RequestActivityAnchorHeader(int nRankId)
        {
            ActCommonRank.GetRankReq tagQuery = new ActCommonRank.GetRankReq();
            tagQuery.iRankId = nRankId;
            tagQuery.iRankSize = 1;
            tagQuery.iRankType = 0;
            tagQuery.lPid = rankViewData.anchorRankInfo.lPid;
            tagQuery.lUid = rankViewData.anchorRankInfo.lPid;
            tagQuery.iDay = 0;
            CmdLog.TafLog logmsg = new CmdLog.TafLog(string.Format("activitydiy: rankid={0},lPid={1}, lUid={2}", nRankId, tagQuery.lPid, tagQuery.lUid), false);
            CommImpl.Impl.PostMessage(logmsg);
            CmdNet.TafReq netmsg = new CmdNet.TafReq();

            netmsg.Pack = WupHelper.MakeupPacket<ActCommonRank.GetRankReq>(tagQuery, "ActivityUIServer", "getUserCommonRank");
            netmsg.act = new Action<UniPacket>((UniPacket pk) =>
            {
                // A missing packet or an undecodable response is dropped silently, leaving the
                // rank and score at their current values (zero right after ShowWindow).
                if (pk == null)
                {
                    return;
                }

                var rsp = WupHelper.PacketToResp<ActCommonRank.GetUserRankRsp>(pk);

                if (rsp == null)
                {
                    return;
                }

                if (rsp != null)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                      {
                          try
                          {
                              int iRet = rsp.iRet;
                              int iEndTime = rsp.iEndTime;
                              int iStatus = rsp.iStatus;
                              // Only a positive iRet counts as an error; zero or negative is
                              // parsed as success.
                              if (iRet > 0)
                              {
                               CmdLog.TafLog logmsg1 = new CmdLog.TafLog(string.Format("activitydiy: AnchorHeader return error retVal={0},iEndTime={1}, iStatus={2}", iRet, iEndTime, iStatus), false);
                               CommImpl.Impl.PostMessage(logmsg1);
                              }
                              else
                              {
                                  // Parses into a temporary object, then copies only the living
                                  // flag, rank and score, so the other anchorRankInfo fields
                                  // supplied by the caller are kept.
                                  RankingViewData rankInfo = new RankingViewData();
                                  ActCommonRank.RankItem rankItem = rsp.tRank;
                                  ParseRankItem(ref rankInfo, ref rankItem);

                                  rankViewData.anchorRankInfo.bRankAnchorLiving = rankInfo.bRankAnchorLiving;
                                  rankViewData.anchorRankInfo.iRank = rankInfo.iRank;
                                  rankViewData.anchorRankInfo.iScore = rankInfo.iScore;

                                  CmdLog.TafLog logmsg2 = new CmdLog.TafLog(string.Format("activitydiy: AnchorHeader return succeed retVal={0},iEndTime={1}, iStatus={2},name={3},icore={4},iRank={5}", iRet, iEndTime, iStatus, rankInfo.sNickName, rankInfo.iScore, rankInfo.iRank), false);
                                  CommImpl.Impl.PostMessage(logmsg2);
                              }
                          }
                          catch (Exception ex)
                          {
                          }
                      }
                    );
                }
            });

            NetImpl.Impl.NetRequest(netmsg);
        }

        /// <summary>
        /// Field-by-field copy; the server's sLogoUrl becomes sHeaderPicUrl.
        /// </summary>
        public void ParseRankItem(ref RankingViewData rankingData, ref ActCommonRank.RankItem rankItem)
        {
            //解析数据
            rankingData.lUid = rankItem.lUid;
            rankingData.lTid = rankItem.lTid;
            rankingData.lSid = rankItem.lSid;
            // The flag is only ever set to true here: with lTid 5 and lSid 0 it keeps whatever
            // value rankingData already had.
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

        /// <summary>
        /// Asks getCommonRank for ten entries; lUid comes from the login arguments, or 0 when no
        /// login data is available.
        /// </summary>
        public void RequestActivityRankList(int nRankId)
        {
            ActCommonRank.GetRankReq tagQuery = new ActCommonRank.GetRankReq();
            tagQuery.iRankId = nRankId;
            tagQuery.iRankSize = 10;
            tagQuery.iRankType = 0;
            tagQuery.lPid = rankViewData.anchorRankInfo.lPid;
            if ((null != NetImpl.Impl.loginProxy) && (null != NetImpl.Impl.loginProxy.LoginArgs))
            {
                tagQuery.lUid = NetImpl.Impl.loginProxy.LoginArgs.lUid;
            }
            else
            {
                tagQuery.lUid = 0;
            }
            tagQuery.iDay = 0;
            CmdLog.TafLog logmsg = new CmdLog.TafLog(string.Format("activitydiy: rankid={0},lPid={1}, lUid={2}", nRankId, tagQuery.lPid, tagQuery.lUid), false);
            CommImpl.Impl.PostMessage(logmsg);
            CmdNet.TafReq netmsg = new CmdNet.TafReq();
            netmsg.Pack = WupHelper.MakeupPacket<ActCommonRank.GetRankReq>(tagQuery, "ActivityUIServer", "getCommonRank");
            netmsg.act = new Action<UniPacket>((UniPacket pk) =>
            {
                if (pk == null)
                {
                    return;
                }

                var rsp = WupHelper.PacketToResp<ActCommonRank.GetRankRsp>(pk);

                if (rsp == null)
                {
                    return;
                }

                if (rsp != null)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            int iRet = rsp.iRet;
                            int iEndTime = rsp.iEndTime;
                            int iStatus = rsp.iStatus;
                            int iRankId = rsp.vRank.iRankId;
                            if (iRet > 0)
                            {
                                CmdLog.TafLog logmsg1 = new CmdLog.TafLog(string.Format("activitydiy: RankingList retVal={0},iEndTime={1}, iStatus={2}, iRankId={3}", iRet, iEndTime, iStatus, iRankId), false);
                                CommImpl.Impl.PostMessage(logmsg1);
                            }
                            else
                            {
                                ObservableCollection<RankingViewData> rankListData = new ObservableCollection<RankingViewData>();
                                // Caps the list at ten even if the server returns more: 15 items
                                // yield 10; an empty vList yields an empty list.
                                for (int i = 0; i < rsp.vRank.vList.Count && i < 10; i++)
                                {
                                    RankingViewData rankInfo = new RankingViewData();
                                    ActCommonRank.RankItem rankItem = rsp.vRank.vList.ElementAt(i);
                                    ParseRankItem(ref rankInfo, ref rankItem);
                                    rankListData.Add(rankInfo);
                                }

                                // Replaces the whole collection, so entries from the previous
                                // response are dropped rather than merged.
                                this.rankViewData.vAnchorRankList = rankListData;
                                CmdLog.TafLog logmsg2 = new CmdLog.TafLog(string.Format("activitydiy: rankid={0},rankListCount={1}", iRankId, rankViewData.vAnchorRankList.Count), false);
                                CommImpl.Impl.PostMessage(logmsg2);
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    );
                }
                
            });

            NetImpl.Impl.NetRequest(netmsg);
        }

        /// <summary>
        /// Runs on every refresh, so a download of the first zip URL, checked with sHash, starts
        /// each minute while iBtnClickJump is 2 and at least one URL exists.
        /// </summary>
        public void StartDownloadResuouce()
        {
            try
            {
                ActivityDIYData item = this.rankViewData.activityDIYData;
                if (item.iBtnClickJump == 2 && item.vResourceZipUrlList.Count > 0)
                {
                    DownloadDIYConfig downloadDIYConfig = new DownloadDIYConfig();
                    downloadDIYConfig.actSucceed = (obj) =>
                    {
                        // A null argument or one of another type is logged and ignored.
                        RankingViewDIYResourceData resourceData = obj as RankingViewDIYResourceData;
                        if (resourceData == null)
                        {
                            CmdLog.TafLog logmsg = new CmdLog.TafLog(string.Format("activitydiy:下载回调,但是参数为空,rankid={0},enterName={1}", item.iRankId, item.sEnterName), false);
                            CommImpl.Impl.PostMessage(logmsg);
                            return;
                        }
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            CmdLog.TafLog logmsg = new CmdLog.TafLog(string.Format("activitydiy:下载回调,给tDIYResourceData赋值,rankid={0},enterName={1}", item.iRankId, item.sEnterName), false);
                            CommImpl.Impl.PostMessage(logmsg);
                            // Writes to the ActivityDIYData captured when the download started,
                            // even if ShowWindow has since swapped in another activity.
                            item.tDIYResourceData = resourceData;
                        });
                    };
                    downloadDIYConfig.StartDownload(item.iRankId, item.vResourceZipUrlList[0], item.sHash);
                }
            }
            catch (Exception ex)
            {
            }
        }
	}
}
