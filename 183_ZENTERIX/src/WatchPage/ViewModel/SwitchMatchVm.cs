/*
 * Singleton view model for a horizontally paged strip of split-screen rooms. UpdateMathRooms
 * stores the presenter id and sends a getSplitScreenList request tagged with that id. The response
 * callback drops stale replies, keeps the live items from the first map entry, scrolls to the page
 * holding the current presenter, and recomputes the arrow visibility. Scrolling is expressed as a
 * negative left ScrollMargin in steps of 113 per button, with 3 buttons per page. EnterAngleView
 * posts an EnterAngle message listing the current presenter first, followed by the others.
 */
using ZENTERIX;
using BelvaTra;
using BelvaTra.UI;
using BelvaTra.Net;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Concurrent;
using Zenterix.WatchPage.ViewModel;
using Wup;

namespace Zenterix.WatchPage.ViewModel
{
    public class SwitchMatchVm : BelvaTra.UI.ViewModelBase
    {
        private static SwitchMatchVm _instance = null;
        private SwitchMatchVm() { }
        private static readonly object InstanceLock = new object();
        /// <summary>
        /// Lazy creation with double-checked locking, so concurrent first calls still produce a
        /// single instance.
        /// </summary>
        public static SwitchMatchVm Instance()
        {
            if (_instance == null)
            {
                lock (InstanceLock)
                {
                    if (_instance == null)
                    {
                        _instance = new SwitchMatchVm();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// One page is 3 × 113 = 339 wide.
        /// </summary>
        public static double BtWidth { get; } = 113 * 1f;
        public static int BtCount { get; } = 3;

        /// <summary>
        /// The collection is replaced as a whole rather than edited, so bindings are notified
        /// through Set.
        /// </summary>
        private ObservableCollection<SplitScreenItem> _vMathRooms = new ObservableCollection<SplitScreenItem>();
        public ObservableCollection<SplitScreenItem> VRooms
        {
            get { return _vMathRooms; }
            set
            {
                this.Set(nameof(this.VRooms), ref _vMathRooms, value);
            }
        }

        private long _lCurPid = 0;
        public long lCurPid
        {
            get { return _lCurPid; }
            set
            {
                this.Set(nameof(this.lCurPid), ref _lCurPid, value);
            }
        }

        public void UpdateMathRooms(long lPid)
        {
            lCurPid = lPid;
            ReqMatchRooms();
        }

        /// <summary>
        /// Only Left is used. Its negative value is the scroll offset, for example -339 for the
        /// second page.
        /// </summary>
        private Thickness _scrollMargin = new Thickness(0);
        public Thickness ScrollMargin
        {
            get { return _scrollMargin; }
            set
            {
                this.Set(nameof(this.ScrollMargin), ref _scrollMargin, value);
            }
        }

        public double GetPageWidth()
        {
            return BtWidth * BtCount;
        }

        public double GetExtentWidth()
        {
            return BtWidth * VRooms.Count;
        }

        private Visibility _leftVisible = Visibility.Hidden;
        public Visibility LeftVisible
        {
            get { return _leftVisible; }
            set
            {
                this.Set(nameof(this.LeftVisible), ref _leftVisible, value);
            }
        }

        private Visibility _rightVisible = Visibility.Hidden;
        public Visibility RightVisible
        {
            get { return _rightVisible; }
            set
            {
                this.Set(nameof(this.RightVisible), ref _rightVisible, value);
            }
        }

        /// <summary>
        /// The collection is swapped only when it is non-empty, which avoids a needless change
        /// notification.
        /// </summary>
        private void ResetInfo()
        {
            lCurPid = 0;
            ScrollMargin = new Thickness(0);
            if(VRooms.Count > 0)
            {
                VRooms = new ObservableCollection<SplitScreenItem>();
            }
        }

        /// <summary>
        /// Example with 7 rooms (extent 791): at margin -339 the left arrow shows, and because 791
        /// ≠ 339 + 339 the right arrow shows too. At -452 the sum is exactly 791, so the right
        /// arrow hides. The comparison is exact, and content shorter than a page hides it as well.
        /// </summary>
        public void UpdateBtnVisible()
        {
            double iCurPos = Math.Abs(ScrollMargin.Left);
            double iExtentWidth = GetExtentWidth();
            double iPageWidth = GetPageWidth();

            LeftVisible = iCurPos.Equals(0)? Visibility.Hidden : Visibility.Visible;
            if(iExtentWidth.Equals(iCurPos + iPageWidth) || iExtentWidth < iPageWidth)
            {
                RightVisible = Visibility.Hidden;
            } else
            {
                RightVisible = Visibility.Visible;
            }
        }

        private void ReqMatchRooms()
        {
            try
            {
                GetSplitScreenListReq req = new GetSplitScreenListReq();
                req.tId = BelvaTra.FXService.Instance.UserId();
                req.lPid = lCurPid;
               
                // The pid travels in reqContext so the callback can tell which request a reply
                // answers.
                BelvaTra.Net.TafReq tafReq = new BelvaTra.Net.TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "wupui", "getSplitScreenList"),
                    reqContext = lCurPid,
                    OnCallRsp = OnReqMathPresenterList
                };

                BelvaTra.Net.NetService.Instance.Req(tafReq);
            } catch(Exception e) {
                LogHelper.LogInfo(e.Message);
            }
        }

        void OnReqMathPresenterList(BelvaTra.Net.TafRsp tafRsp)
        {
            try
            {
                // A reply for a pid that has since changed is ignored.
                if (long.Parse(tafRsp.reqContext.ToString()) != lCurPid)
                {
                    return;
                }

                if (tafRsp.rspPack == null)
                {
                    ResetInfo();
                    LogHelper.LogInfo("GetMatchPresenterListRsp packet is null");
                    return;
                }

                GetSplitScreenListRsp rsp = WupHelper.PacketToResp<GetSplitScreenListRsp>(tafRsp.rspPack);
                if (rsp == null || rsp.mpItems == null 
                    || rsp.mpItems.Count <= 0)
                {
                    ResetInfo();
                    LogHelper.LogInfo("GetMatchPresenterListRsp rsp or list is null");
                    return;
                }
                
                int iMyIndex = -1;
                int iLoop = 0;
                // Only the first entry of mpItems is used.
                var roomList = rsp.mpItems.First().Value;

                ObservableCollection<SplitScreenItem> tmps = new ObservableCollection<SplitScreenItem>();

                foreach (var item in roomList)
                {
                    // Only items with status 1 are kept. iLoop counts kept items only, so iMyIndex
                    // is an index into the filtered list and stays -1 when the presenter is
                    // absent.
                    if (item.iLiveStatus == 1)
                    {
                        tmps.Add(item);
                        if (item.lUid == lCurPid)
                        {
                            iMyIndex = iLoop;
                        }
                        ++iLoop;
                    }
                }

                VRooms = tmps;
                ScorllToView(iMyIndex);
                UpdateBtnVisible();

            } catch(Exception e) {
                ResetInfo();
                LogHelper.LogInfo(e.Message);
            }
        }

        private void ScorllToView(int iIndex)
        {
            // When the presenter was not found, the strip returns to the start.
            if (iIndex < 0)
            {
                ScrollMargin = new Thickness(0);
                return;
            }

            if (ShouldScorll(iIndex))
            {
                // Example with 7 rooms: index 4 is on page 1, giving -339, and the clamp max(-339,
                // 339 - 791 = -452) leaves -339. Index 6 is on page 2, giving -678, which is
                // clamped to -452 so the last page ends flush with the strip.
                iIndex = iIndex / BtCount;
                double iScoll = 0 - iIndex * GetPageWidth();

                iScoll = Math.Max(iScoll, GetPageWidth() - GetExtentWidth());
                iScoll = Math.Min(iScoll, 0);
                ScrollMargin = new Thickness(iScoll, 0, 0, 0);
            }
        }

        /// <summary>
        /// Returns true when the item's left edge lies before the current offset or at or beyond
        /// the right edge of the visible page. At offset 0, index 4 has 452 ≥ 339 and scrolls.
        /// </summary>
        private bool ShouldScorll(int iIndex)
        {
            double iCurPos = Math.Abs(ScrollMargin.Left);
            double iNeedPos = iIndex * BtWidth;

            return iCurPos > iNeedPos || iNeedPos >= iCurPos + GetPageWidth();
        }

        public void EnterAngleView()
        {
            try
            {
                // Without a presenter id, nothing is posted.
                if (lCurPid <= 0)
                    return;

                var enter = new VelreNex.SolvoVo.EnterAngle();
                enter.vPresenters = new List<VelreNex.SolvoVo.AnglePresenterInfo>();

                var single = new VelreNex.SolvoVo.AnglePresenterInfo();
                single.lPid = lCurPid;

                foreach (var item in VRooms)
                {
                    if (lCurPid == item.lUid)
                    {
                        single.sNick = item.sNick;
                        single.sAvatar = item.sAvatarUrl;
                    }
                    else
                    {
                        var other = new VelreNex.SolvoVo.AnglePresenterInfo();
                        other.lPid = item.lUid;
                        other.sNick = item.sNick;
                        other.sAvatar = item.sAvatarUrl;
                        enter.vPresenters.Add(other);
                    }
                }

                // The current presenter goes first only when it was found in VRooms with a
                // non-empty nick. Otherwise the list holds only the other presenters.
                if(single.lPid >= 0 && !string.IsNullOrEmpty(single.sNick))
                {
                    enter.vPresenters.Insert(0, single);
                }

                // Any exception while building or posting the message is discarded without
                // logging.
                BelvaTra.MsgBus.MsgService.PostMsg(enter);
            }
            catch (Exception)
            {

            }
        }
    }
}
