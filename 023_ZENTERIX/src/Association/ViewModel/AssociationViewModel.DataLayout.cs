/*
 * Drives the data-statistics views of the association model. It holds commands that open another
 * live room or drill into one presenter, a reset that returns every statistics list, chart, export
 * state and event to its starting point, sizing for the live-video grid, and an export SMS-code
 * command with its one-second timer. AssoDataConstruct creates that timer and ExportSmsCodeCmd
 * starts it. ViewPInfoCmd sets PDetailUid and switches to the presenter-info layout, while
 * AssoDataNavCmd and AssoDataClean clear the uid and return to the home layout. Each method and
 * command body catches exceptions and either logs the message or discards it, so failures never
 * reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelvaTra.Log;
using BelvaTra.UI;
using VelreNex.SolvoVo;
using BelvaTra.MsgBus;
using BelvaTra.Config;
using Zenterix.Association.Layout;
using Zenterix.Association.Func;
using Zenterix.Association.Model;
using System.Timers;
using System.Windows;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BelvaTra.Report;

namespace Zenterix.Association.ViewModel
{
    partial class AssociationViewModel : ViewModelBase
    {
        /// <summary>
        /// Built on first read and cached in _enterRoomCmd, so every binding shares one command
        /// instance.
        /// </summary>
        public DelegateCommand EnterRoomCmd { 
            get { 
                return this._enterRoomCmd ?? (this._enterRoomCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        // The parameter must be a TLiveData; null or any other type ends the
                        // command silently, without posting anything.
                        ZENTERIX.TLiveData oDetailData = obj as ZENTERIX.TLiveData;
                        if (oDetailData == null)
                        {
                            return;
                        }

                        EnterWatch entryMsg = new EnterWatch();
                        entryMsg.bEnter = true;
                        // The room's lUid is cast to long, because the message's lPid field is
                        // long.
                        entryMsg.lPid = (long)oDetailData.lUid;
                        entryMsg.sNick = oDetailData.sNick;
                        entryMsg.BusinessName = "[公会]节目单";
                        // The context string is produced for the BeginToEntry step with the same
                        // pid, an empty string argument and 0L, which tie this entry to a
                        // room-entry quality record.
                        entryMsg.sContext = EntryRoomQuality.RoomViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.BeginToEntry, entryMsg.lPid, "", "association to other live room", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                        // Opening the room happens through the message bus rather than a direct
                        // call, and this command does not wait for any reply.
                        MsgService.PostMsg(entryMsg);
                    }
                    catch(Exception e)
                    {
                        // Only the exception message is logged, not the stack trace.
                        LogUtils.Error(ObserverFlags.Association, e.Message);
                    }
                }));
            }
        }

        public DelegateCommand ViewPInfoCmd
        {
            get
            {
                // Created once and cached in _viewPInfoCmd.
                return this._viewPInfoCmd ?? (this._viewPInfoCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        // Acts only when the parameter is a TProfileTimePCUData; anything else
                        // returns without changing state.
                        ZENTERIX.TProfileTimePCUData oData = obj as ZENTERIX.TProfileTimePCUData;
                        if (oData == null)
                        {
                            return;
                        }

                        // The uid is stored before the layout option changes, so it is already in
                        // place when the presenter-info view (option value 5) is selected.
                        PDetailUid = (long)oData.lUid;
                        AssoDataOption = AssoDataLayoutOption.ASSO_DATA_PRESENTERINFO;
                        // Raised with the current NavOption. If no handler is subscribed, the ?.
                        // makes this a no-op.
                        RefreshEvent?.Invoke(NavOption);
                    }
                    catch (Exception e)
                    {
                        LogUtils.Error(ObserverFlags.Association, e.Message);
                    }
                }));
            }
        }

        private void AssoDataConstruct()
        {
            try
            {
                // The timer is created but not started, because a new System.Timers.Timer is
                // disabled until started. Its Elapsed handler runs on a thread-pool thread, not
                // the UI thread.
                this.ExportSmsTimer = new Timer();
                // 1000.0 ms gives one Elapsed tick per second once the timer is started.
                this.ExportSmsTimer.Interval = 1000.0;
                this.ExportSmsTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.ExportSmsTimer_Elapsed);
            }
            catch(Exception)
            {

            }
        }

        private void AssoDataNavCmd(AssoLayoutState state)
        {
            try
            {
                // Only the data-statistics state (value 7) has an effect; any other state leaves
                // the data layout untouched.
                if (state == AssoLayoutState.ASSO_DATASTATISTIC)
                {
                    // Clearing the uid and going back to home means reopening statistics never
                    // shows a previously selected presenter.
                    this.PDetailUid = 0;
                    AssoDataOption = AssoDataLayoutOption.ASSO_DATA_HOME;
                }
            }
            catch (Exception)
            {

            }
        }

        private static AssociationViewModel vm = null;
        private static object LockInstance = new object();

        /// <summary>
        /// The values run from 0 (ASSO_EMPTY) to 13 (ASSO_RECRUIT), with ASSO_DATASTATISTIC at 7.
        /// </summary>
        public enum AssoLayoutState
        {
            ASSO_EMPTY = 0,
            ASSO_AUTHEN,
            ASSO_CREATE,
            ASSO_CREATESUC,
            ASSO_INFO,
            ASSO_MGR,
            ASSO_SIGN,
            ASSO_DATASTATISTIC,
            ASSO_UPGRADE,
            ASSO_LIVELIST,
            ASSO_FORBID,
            ASSO_VIP,
            ASSO_SCROE,
            ASSO_RECRUIT,
            /// <summary>
            /// NavEmpty equals 0 and NavContent equals ASSO_INFO (4). Because these are aliases, a
            /// switch cannot list both an alias and its original as separate cases, and ToString on
            /// 0 or 4 may return either name.
            /// </summary>
            NavEmpty = ASSO_EMPTY,
            NavContent = ASSO_INFO
        }

        /// <summary>
        /// Data sub-views numbered from 0 (home) to 5 (presenter info); AssoDataClean and
        /// AssoDataNavCmd use 0, ViewPInfoCmd uses 5.
        /// </summary>
        public enum AssoDataLayoutOption
        {
            ASSO_DATA_HOME = 0,
            ASSO_DATA_LIVE,
            ASSO_DATA_STREAMDETAIL,
            ASSO_DATA_SHAREDDETAIL,
            ASSO_DATA_PRESENTERDETAIL,
            ASSO_DATA_PRESENTERINFO
        }
        
        /// <summary>
        /// Puts all data-statistics state back to its starting values. If any step throws, the
        /// remaining steps are skipped and the exception is discarded.
        /// </summary>
        private void AssoDataClean()
        {
            try
            {
                this.CurSvrTime = 0;
                this.CurLiveCount = 0;
                this.TodayInCome = 0.0;

                // Chart data is replaced with fresh objects rather than cleared, so anything still
                // holding the old instances keeps the old data.
                AssoStreamSevenDay = new AssoStreamChartData();
                AssoStreamCurMonth = new AssoStreamChartData();
                AssoStreamPreMonth = new AssoStreamChartData();
                AssoGoldBean = new AssoGoldBeanChartData();
                AssoSevenActive = new AssoActiveProfilesChartData();
                AssoCurMonthActive = new AssoActiveProfilesChartData();
                AssoPreMonthActive = new AssoActiveProfilesChartData();

                this.AssoDataOption = AssoDataLayoutOption.ASSO_DATA_HOME;

                // The ?. operator means a null list is skipped, not created; lists only ever get
                // emptied here.
                vCurLivingList?.Clear();
                // 236 by 193 is the item size used until ResizeLiveItemWidth computes one from the
                // available width.
                this.VideoItemWidth = 236;
                this.VideoItemHeight = 193;

                this.TotalStreamDetail = new AssoStreamTotalData();

                this.PresenterStreamIncomeSum = 0.0;
                this.vPStreamItems?.Clear();
                this.PStreamListDisplayMode = 0;
                this.PStreamSeaText = "";
                this.PStreamCurStamp = 0;

                this.GiftSharedSum = 0;
                this.vGiftSharedItems?.Clear();
                this.GiftSharedListDisplayMode = 0;
                this.GiftSharedSeaText = "";
                this.GiftSharedCurStamp = 0;

                this.NobleSharedSum = 0;
                this.vNobleSharedItems?.Clear();
                this.NobleSharedListDisplayMode = 0;
                this.NobleSharedSeaText = "";
                this.NobleSharedCurStamp = 0;

                this.GuardSharedSum = 0;
                this.vGuardSharedItems?.Clear();
                this.GuardSharedListDisplayMode = 0;
                this.GuardSharedSeaText = "";
                this.GuardSharedCurStamp = 0;

                this.vStreamLastThreeMonth?.Clear();
                this.vSharedLastThreeMonth?.Clear();

                this.vPLiveDetails?.Clear();
                // The live-detail day, sort field and sort direction reset to 1, while the list
                // display modes of the other lists reset to 0.
                this.PLiveDetailDayType = 1;
                this.PLiveDetailOrderBy = 1;
                this.PLiveDetailOrderType = 1;
                this.PLiveDetailSeaText = "";
                this.PLiveDetailListDisplayMode = 0;

                this.PDetailUid = 0;
                this.PLiveAvgPcu = 0;
                this.pLiveMaxPeakPcu = 0;

                // Export state is reset before the event handlers are removed.
                this.ResetExportData();

                // Removes every subscriber from these events, so handlers attached by an earlier
                // view no longer receive list or chart updates.
                EventHelper.CleanEventBinding<int>(ref this.AssoDataPStreamListEvent);
                EventHelper.CleanEventBinding<int>(ref this.AssoDataGiftSharedListEvent);
                EventHelper.CleanEventBinding<int>(ref this.AssoDataNobleSharedListEvent);
                EventHelper.CleanEventBinding<int>(ref this.AssoDataGuardSharedListEvent);

                EventHelper.CleanEventBinding<int>(ref this.AssoDataPLiveDetailListEvent);

                EventHelper.CleanEventBinding3<List<string>, List<double>>(ref this.AssoDataStreamEvent);
                EventHelper.CleanEventBinding3<List<string>, List<double>>(ref this.AssoDataGoldBeanEvent);
                EventHelper.CleanEventBinding3<List<string>, List<double>>(ref this.AssoDataActiveEvent);
                EventHelper.CleanEventBinding3<List<string>, List<double>>(ref this.AssoDataTotalStreamEvent);
                EventHelper.CleanEventBinding3<List<string>, List<double>>(ref this.AssoDataGiftSharedEvent);
                EventHelper.CleanEventBinding3<List<string>, List<double>>(ref this.AssoDataNobleSharedEvent);
                EventHelper.CleanEventBinding3<List<string>, List<double>>(ref this.AssoDataGuardSharedEvent);
                // The PCU chart event is cleared with CleanEventBinding4, whereas the other chart
                // events use CleanEventBinding3.
                EventHelper.CleanEventBinding4<List<string>, List<double>>(ref this.AssoDataPLivePcuEvent);
                EventHelper.CleanEventBinding3<List<string>, List<double>>(ref this.AssoDataPLiveDuartionEvent);
                EventHelper.CleanEventBinding3<List<string>, List<double>>(ref this.AssoDataPLiveIncomeEvent);
                LogUtils.Log(ObserverFlags.Association, "");
            }
            catch (Exception)
            {

            }
        }

        public void ResizeLiveItemWidth(int ItemsWidth)
        {
            try
            {
                // Width 0 or less, or a null or empty live list, leaves the current item size
                // unchanged.
                if (ItemsWidth <= 0 || this.vCurLivingList == null || this.vCurLivingList.Count == 0)
                {
                    return;
                }

                // The left and right margins are each truncated to int before being added, so
                // fractional margins are dropped.
                int margin = (int)this.VideoItemMargin.Left + (int)this.VideoItemMargin.Right;
                int itemWidthAddMargin = VideoItemMinWidth + margin;
                // This integer division gives how many items of at least VideoItemMinWidth fit on
                // one line.
                int eachLineNum = ItemsWidth / itemWidthAddMargin;
                // Forced to at least 1, so a width narrower than one item still gets a single
                // column and the division below never divides by zero.
                eachLineNum = Math.Max(eachLineNum, 1);
                // The row width is shared evenly among the items, minus each item's margin. For
                // example, if VideoItemMinWidth were 200 and the margins 5 and 5, then with 1000
                // available: 1000 / 210 = 4 items, and 1000 / 4 - 10 = 240.
                VideoItemWidth = ItemsWidth / eachLineNum - margin;
                // Caps the width so a single wide item does not exceed VideoItemMaxWidth.
                VideoItemWidth = Math.Min(VideoItemWidth, VideoItemMaxWidth);
                // Height is a 16:9 video area plus 60 extra pixels; continuing the example, 240 *
                // 9 / 16 + 60 = 195 under integer division.
                VideoItemHeight = VideoItemWidth * 9 / 16 + 60;
            }
            catch (Exception e)
            {
                LogUtils.Error(ObserverFlags.Association, e.Message);
            }
        }

        public void ShowAutoResizeTipWnd(string msg)
        {
            try
            {
                // Owning the window by MainWin keeps the tip above the main window and ties its
                // lifetime to it.
                var tipWnd = new AutoResizeTipWnd
                {
                    Owner = this.MainWin,
                };
                tipWnd.InitWnd(msg);
                // ShowDialog is modal and blocks this call until the tip window closes.
                tipWnd.ShowDialog();
                return;
            }
            catch (Exception)
            {

            }
        }

        public DelegateCommand ExportSmsCodeCmd
        {
            get
            {
                // Created once and cached in _exportSmsCodeCmd; the command parameter is ignored.
                return this._exportSmsCodeCmd ?? (this._exportSmsCodeCmd = new DelegateCommand(new System.Action<object>((o) => {

                    try
                    {
                        // The one-second timer from AssoDataConstruct is started before the
                        // request goes out. If the request throws, the timer is already running;
                        // if starting the timer throws, no request is sent.
                        this.StartExportSmsCodeTimer();

                        // The code request is made only after the timer call has returned without
                        // error.
                        this.ReqExportDataSmsCode();
                        return;
                    }
                    catch (Exception e)
                    {
                        LogUtils.Error(ObserverFlags.Association, e.Message);
                        return;
                    }
                })));
            }
        }
    }
}
