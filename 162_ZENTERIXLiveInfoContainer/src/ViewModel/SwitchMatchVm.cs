/*
 * Runs a horizontally paged strip of live presenters for match switching, as a singleton view
 * model. UpdateMathRooms records the current presenter id and requests the match list. The
 * response callback keeps only live entries, finds the current presenter's position, scrolls the
 * strip so that position's page is visible, and recomputes the left and right arrow visibility.
 * Scrolling is expressed as a negative left margin, with each button BtWidth wide and BtCount
 * buttons per page, so one page is 113 × 3 = 339 wide.
 */
using System; 
using System.Linq;  
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command; 
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus;
using MsgBus;
using System.Collections.ObjectModel;
using Wup;

namespace Zenterix.LiveInfoContainer.ViewModel
{
    public class SwitchMatchVm : ViewModelBase
    {
        private static SwitchMatchVm _instance = null;
        private static readonly object InstanceLock = new object();

        /// <summary>
        /// Replaced as a whole on each response rather than edited in place, so bindings receive a
        /// new collection through the VRooms change notice.
        /// </summary>
        private ObservableCollection<ZENTERIX.LMPresenterInfo> _vMathRooms = new ObservableCollection<ZENTERIX.LMPresenterInfo>();
        private long _lCurPid = 0;  

        private Thickness _scrollMargin = new Thickness(0);

        private Visibility _leftVisible = Visibility.Collapsed;
        private Visibility _rightVisible = Visibility.Collapsed;

        /// <summary>
        /// Fixed button width in the same units as ScrollMargin; with BtCount of 3, one page spans
        /// 339.
        /// </summary>
        public static double BtWidth { get; } = 113;

        public static int BtCount { get; } = 3;//可以展示的个数

        private SwitchMatchVm()
        {
        }

        /// <summary>
        /// Double-checked locking: the instance is created under the lock only while it is still
        /// null.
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
        public ObservableCollection<ZENTERIX.LMPresenterInfo> VRooms
        {
            get { return _vMathRooms; }
            set
            {
                base.Set<ObservableCollection<ZENTERIX.LMPresenterInfo>>(() => VRooms, ref _vMathRooms, value);
            }
        }
        public long lCurPid
        {
            get { return _lCurPid; }
            set
            {
                base.Set<long>(() => lCurPid, ref _lCurPid, value);
            }
        }

        /// <summary>
        /// Sets lCurPid before requesting, because the request is stamped with it and the callback
        /// discards responses for any other pid.
        /// </summary>
        public void UpdateMathRooms(long lPid)
        {
            lCurPid = lPid;
            ReqMatchRooms();
        }

        public Thickness ScrollMargin
        {
            get
            {
                return _scrollMargin;
            }
            set
            {
                base.Set(() => ScrollMargin, ref _scrollMargin, value);
            }
        }

        public double GetPageWidth()
        {
            return BtWidth * BtCount;
        }

        /// <summary>
        /// Total strip width: 5 rooms give 565, set against a 339 page.
        /// </summary>
        public double GetExtentWidth()
        {
            return BtWidth * VRooms.Count;
        }

        public Visibility LeftVisible 
        {
            get
            {
                return _leftVisible; 
            }
            set
            { 
                base.Set(() => LeftVisible, ref _leftVisible, value);
            }
        }

        public Visibility RightVisible
        {
            get
            {
                return _rightVisible;
            }
            set
            {
                base.Set(() => RightVisible, ref _rightVisible, value);
            }
        }

        /// <summary>
        /// Clears paging state after a failed response; setting lCurPid to 0 also makes any reply
        /// still in flight for the old pid be discarded. The collection is replaced only if it
        /// holds items, which avoids a needless change notice.
        /// </summary>
        private void ResetInfo()
        {
            lCurPid = 0;
            ScrollMargin = new Thickness(0);
            if (VRooms.Count > 0)
            {
                VRooms = new ObservableCollection<ZENTERIX.LMPresenterInfo>();
            }
        }

        /// <summary>
        /// The left arrow shows whenever the strip is scrolled at all. The right arrow hides when
        /// the last page sits flush with the end or when everything fits: with 5 rooms (565) at
        /// offset 0, 0 + 339 is not 565, so it shows; at offset 226, 226 + 339 = 565, so it hides;
        /// with 2 rooms, 226 &lt; 339, so it hides.
        /// </summary>
        public void UpdateBtnVisible()
        {
            double dCurOffset = Math.Abs(ScrollMargin.Left);
            double dExtentWidth = GetExtentWidth();
            double dPageWidht = GetPageWidth();
            LeftVisible = dCurOffset.Equals(0) ? Visibility.Collapsed : Visibility.Visible;
            if (dExtentWidth.Equals(dCurOffset + dPageWidht) || dExtentWidth < dPageWidht)
            {
                RightVisible = Visibility.Collapsed;
            }
            else
            {
                RightVisible = Visibility.Visible;
            }
        }

        private void ReqMatchRooms()
        {
            try
            {
                GetMatchPresenterListReq stReq = new GetMatchPresenterListReq();
                {
                    stReq.tId = CenterInfo.Instance().UserId(false);
                    stReq.lPid = lCurPid;
                }

                // TempObj carries the pid the request was made for, so the callback can tell stale
                // replies from current ones.
                TafReq req = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket<GetMatchPresenterListReq>(stReq, "mobileui", "getMatchPresenterList"),
                    TempObj = lCurPid,
                    act3 = OnReqMathPresenterList,
                };
                NetImpl.Impl.NetRequest(req);

            }
            catch (Exception e)
            {
                TafLog log = new TafLog(e.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        private void OnReqMathPresenterList(UniPacket packet, object obj, int iRecCode)
        {
            try
            {
                // The stamped pid comes back as an object and is parsed from its text; a stale
                // reply returns here without touching any state.
                var lRecPid = long.Parse(obj.ToString());
                if (lRecPid != lCurPid)//丢弃过期数据！
                {
                        return;
                }
                // A null packet, or a response or list that is null, clears the strip and logs.
                if (packet == null)
                {
                    ResetInfo();
                    TafLog log = new TafLog("packet is null", true);
                    CommImpl.Impl.PostMessage(log);
                    return;
                }

                GetMatchPresenterListRsp rsp = WupHelper.PacketToResp<GetMatchPresenterListRsp>(packet);

                if (rsp == null || rsp.vList == null)
                {
                    ResetInfo();
                    TafLog log = new TafLog("rsp or list is null", true);
                    CommImpl.Impl.PostMessage(log);
                    return;
                }
                // index stays -1 when the current presenter is absent or not live, which makes
                // ScorllToView reset to the start.
                int index = -1;
                int count = 0;

                ObservableCollection<ZENTERIX.LMPresenterInfo> observableCollection = new ObservableCollection<ZENTERIX.LMPresenterInfo>();
                foreach (var info in rsp.vList)
                {
                    // count tracks position among live entries only, so index refers to the
                    // filtered collection: for live, offline, then current-and-live, index is 1.
                    if (info.bLive)
                    {
                        observableCollection.Add(info);
                        if(info.lUid == lCurPid)
                        {
                            index = count;
                        }
                        count++;
                    }
                }

                VRooms = observableCollection;

                // Order matters: scrolling and arrow visibility both read GetExtentWidth, which
                // depends on the new VRooms.
                ScorllToView(index);

                UpdateBtnVisible();
            }
            catch (Exception e)
            {
                // Any exception, including a failed pid parse, clears the strip and logs the
                // message.
                ResetInfo();
                TafLog log = new TafLog(e.Message,true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Scrolls to the page that holds the index, clamped so the strip neither runs past its end
        /// nor scrolls right of its start. With 5 rooms and index 4: the page is 1, -339 is limited
        /// by max to 339 - 565 = -226, and min with 0 keeps -226.
        /// </summary>
        private void ScorllToView(int iIndex)
        {
            if (iIndex < 0)
            {
                ScrollMargin = new Thickness(0);
                return;
            }

            if(ShouldScorll(iIndex))
            {
                iIndex = iIndex/BtCount;
                double inum = Math.Max(0 - iIndex * GetPageWidth(), GetPageWidth() - GetExtentWidth());
                inum = Math.Min(inum, 0);
                ScrollMargin = new Thickness(inum, 0, 0, 0);
            }
        }

        /// <summary>
        /// True when the item's left edge lies outside the visible window, either before the offset
        /// or at or beyond the offset plus the page width. At offset 0, index 2 gives 226, which is
        /// inside 0 to 339, so there is no scroll; index 3 gives 339, so it scrolls.
        /// </summary>
        private bool ShouldScorll(int iIndex)
        {
            double dCurOffset = Math.Abs(ScrollMargin.Left);
            double dTopVal = iIndex * BtWidth;
            return (dCurOffset>dTopVal || dTopVal >= (dCurOffset + GetPageWidth()));
        }
    }
}
