using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdNet;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;
using Wup;

namespace Zenterix.WatchFrame.ChargeStationView.ViewModel
{
    /// <summary>
    /// The one view model of the charge station: the entry button, the main window and all its panels
    /// bind it. It asks the gift pool panel and the rank lists of the room's presenter when the window
    /// opens, and again when the room changes while it is open.
    /// </summary>
    public class ChargeStationViewModel : ViewModelBase
    {
        public class MemberInfo
        {
            public long lUid { get; set; }
            public long lTid { get; set; }
            public long lSid { get; set; }
        }

        private static ChargeStationViewModel _instance;
        private static object _lockInstance = new object();

        public static ChargeStationViewModel Instance()
        {
            lock (_lockInstance)
            {
                return _instance ?? (_instance = new ChargeStationViewModel());
            }
        }

        public ComboPanel _awardComboCtrl;
        public ComboPanel _playComboCtrl;
        public HarvesTipsCtrl _harvesTipsCtrl;
        public BitmapImage _multiplyBimapImage;
        // Made on first use, so that the view model itself loads no WPF type.
        private Dictionary<int, BitmapImage> _numBitmapCache;
        private ChargeStationMainWindow _mainWin;
        // Read where the window itself is not touched, so that those paths load no WPF type.
        private bool _bMainWinOpen;

        public long lPid { get; private set; }
        public long lTid { get; private set; }
        public long lSid { get; private set; }

        // The countdowns: PlayPanel recomputes the seconds each second from the value and tick stored here.
        public int iBigAwardRemainOrg;
        public ulong iBigAwardRemainTick;
        public int iBigAwardPoolCountDownOrg;
        public ulong iBigAwardPoolCountDownTick;
        public ulong iSmallAwardShowTick;
        public int iSendGiftItemId;

        private List<GiftInventPrizeUserInfo> _vPrizeUserList = new List<GiftInventPrizeUserInfo>();
        private int _iPrizeIndex = -1;

        private ChargeStationViewModel()
        {
            CommImpl.Impl.Register(typeof(TafRegister), OnTafRegister);
        }

        private void OnTafRegister(object obj)
        {
            try
            {
                TafRegister register = obj as TafRegister;
                CleanState();
                if (register == null || register.bRegister == false)
                    return;

                lTid = register.lTid;
                lSid = register.lSid;
                lPid = register.lPid;
                if (_bMainWinOpen)
                {
                    reqPanelInfo();
                    reqRankList();
                }
            }
            catch
            {
            }
        }

        private string _sSendGiftCount = "1";
        public string sSendGiftCount
        {
            get { return _sSendGiftCount; }
            set { Set("sSendGiftCount", ref _sSendGiftCount, value); }
        }

        private bool _bIsShowQuestion;
        public bool bIsShowQuestion
        {
            get { return _bIsShowQuestion; }
            set { Set("bIsShowQuestion", ref _bIsShowQuestion, value); }
        }

        private int _iBigAwardRemainTime;
        public int iBigAwardRemainTime
        {
            get { return _iBigAwardRemainTime; }
            set { Set("iBigAwardRemainTime", ref _iBigAwardRemainTime, value); }
        }

        private int _iBigAwardPoolCountDownSeconds;
        public int iBigAwardPoolCountDownSeconds
        {
            get { return _iBigAwardPoolCountDownSeconds; }
            set { Set("iBigAwardPoolCountDownSeconds", ref _iBigAwardPoolCountDownSeconds, value); }
        }

        // Never null: the award panel's click reads its channel.
        private GiftInventPrizeUserInfo _bigAwardInfo = new GiftInventPrizeUserInfo();
        public GiftInventPrizeUserInfo bigAwardInfo
        {
            get { return _bigAwardInfo; }
            set { Set("bigAwardInfo", ref _bigAwardInfo, value ?? new GiftInventPrizeUserInfo()); }
        }

        private GiftInventBigAwardPoolInfo _tAwardPoolInfo;
        public GiftInventBigAwardPoolInfo tAwardPoolInfo
        {
            get { return _tAwardPoolInfo; }
            set { Set("tAwardPoolInfo", ref _tAwardPoolInfo, value); }
        }

        private GiftInventPrizeUserInfo _curPrizeInfo;
        public GiftInventPrizeUserInfo curPrizeInfo
        {
            get { return _curPrizeInfo; }
            set { Set("curPrizeInfo", ref _curPrizeInfo, value); }
        }

        private ObservableCollection<MemberInfo> _vUserRankList = new ObservableCollection<MemberInfo>();
        public ObservableCollection<MemberInfo> vUserRankList
        {
            get { return _vUserRankList; }
            set { Set("vUserRankList", ref _vUserRankList, value); }
        }

        private ObservableCollection<MemberInfo> _vPresenterRankList = new ObservableCollection<MemberInfo>();
        public ObservableCollection<MemberInfo> vPresenterRankList
        {
            get { return _vPresenterRankList; }
            set { Set("vPresenterRankList", ref _vPresenterRankList, value); }
        }

        private RelayCommand _MainBtnClickCmd;
        public RelayCommand MainBtnClickCmd
        {
            get
            {
                return _MainBtnClickCmd ?? (_MainBtnClickCmd = new RelayCommand(() =>
                {
                    try
                    {
                        if (_mainWin == null)
                        {
                            _mainWin = new ChargeStationMainWindow();
                            _mainWin.Closed += (s, e) =>
                            {
                                _mainWin = null;
                                _bMainWinOpen = false;
                            };
                        }
                        _bMainWinOpen = true;
                        _mainWin.Show();
                        _mainWin.Activate();

                        reqPanelInfo();
                        reqRankList();
                    }
                    catch
                    {
                    }
                }));
            }
        }

        public void reqPanelInfo()
        {
            GiftInventGetPanelInfoReq req = new GiftInventGetPanelInfoReq();
            req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
            req.lPid = lPid;

            TafReq tafReq = new TafReq();
            tafReq.Pack = WupHelper.MakeupPacket(req, "revenueui", "giftInventGetPanelInfo");
            tafReq.act = (obj) =>
            {
                try
                {
                    GiftInventGetPanelInfoRsp rsp = WupHelper.PacketToResp<GiftInventGetPanelInfoRsp>(obj);
                    if (rsp != null)
                    {
                        SetPanelInfo(rsp);
                    }
                }
                catch
                {
                }
            };
            NetImpl.Impl.NetRequest(tafReq);
        }

        /// <summary>
        /// An answer for another presenter (the room changed meanwhile) or with an error code changes nothing.
        /// </summary>
        private void SetPanelInfo(GiftInventGetPanelInfoRsp rsp)
        {
            if (rsp.lPid != lPid || rsp.iRetCode != 0)
                return;

            ulong now = (ulong)Environment.TickCount64;
            tAwardPoolInfo = rsp.tAwardPoolInfo;
            if (rsp.tAwardPoolCountDown != null)
            {
                iBigAwardPoolCountDownOrg = rsp.tAwardPoolCountDown.iSeconds;
                iBigAwardPoolCountDownTick = now;
                iBigAwardPoolCountDownSeconds = rsp.tAwardPoolCountDown.iSeconds;
            }
            if (rsp.tBigAwardRemainTimeInfo != null)
            {
                iBigAwardRemainOrg = rsp.tBigAwardRemainTimeInfo.iTime;
                iBigAwardRemainTick = now;
                iBigAwardRemainTime = rsp.tBigAwardRemainTimeInfo.iTime;
                bigAwardInfo = rsp.tBigAwardRemainTimeInfo.tPrizeUserInfo;
            }
            if (rsp.tParticipateItemInfo != null)
            {
                iSendGiftItemId = rsp.tParticipateItemInfo.iItemType;
            }

            _vPrizeUserList = rsp.vPrizeUserList ?? new List<GiftInventPrizeUserInfo>();
            _iPrizeIndex = -1;
            ShowNextPrize();
            SetComboOnUI();
        }

        private void SetComboOnUI()
        {
            if (_awardComboCtrl != null || _playComboCtrl != null)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(setCombo);
            }
        }

        /// <summary>
        /// The prize notice shows the winners in turn; PlayPanel asks for the next one every 5 seconds.
        /// </summary>
        public void ShowNextPrize()
        {
            iSmallAwardShowTick = (ulong)Environment.TickCount64;
            if (_vPrizeUserList.Count == 0)
            {
                curPrizeInfo = null;
                return;
            }
            _iPrizeIndex = (_iPrizeIndex + 1) % _vPrizeUserList.Count;
            curPrizeInfo = _vPrizeUserList[_iPrizeIndex];
        }

        public void reqRankList()
        {
            GetGiftInventRankListReq req = new GetGiftInventRankListReq();
            req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);

            TafReq tafReq = new TafReq();
            tafReq.Pack = WupHelper.MakeupPacket(req, "revenueui", "getGiftInventRankList");
            tafReq.act = (obj) =>
            {
                try
                {
                    GetGiftInventRankListRsp rsp = WupHelper.PacketToResp<GetGiftInventRankListRsp>(obj);
                    if (rsp != null)
                    {
                        vUserRankList = ToMembers(rsp.vUserRankInfo);
                        vPresenterRankList = ToMembers(rsp.vPresenterRankInfo);
                    }
                }
                catch
                {
                }
            };
            NetImpl.Impl.NetRequest(tafReq);
        }

        private static ObservableCollection<MemberInfo> ToMembers(List<UserRankInfo> ranks)
        {
            ObservableCollection<MemberInfo> members = new ObservableCollection<MemberInfo>();
            if (ranks == null)
                return members;

            foreach (UserRankInfo rank in ranks)
            {
                MemberInfo member = new MemberInfo();
                member.lUid = rank.lUid;
                if (rank.tJumpChans != null)
                {
                    member.lTid = rank.tJumpChans.lTid;
                    member.lSid = rank.tJumpChans.lSid;
                }
                members.Add(member);
            }
            return members;
        }

        public void reqQuickSendGift(int iItemId, int iCount)
        {
            SendGiftHelper.ReqSendGift(lPid, lTid, lSid, iItemId, iCount);
        }

        /// <summary>
        /// Switches to the room of a winner or a ranked presenter; the room the viewer is in, or one with
        /// no channel, is not switched to.
        /// </summary>
        public void JumpChannel(long lJmpTid, long lJmpSid, long lJmpPid)
        {
            try
            {
                if (lJmpTid == 0 || lJmpSid == 0)
                    return;
                if (lJmpTid == lTid && lJmpSid == lSid)
                    return;
                if (_mainWin != null)
                {
                    _mainWin.Close();
                }
                global::MsgBus.CenterInfo.Instance().SwitchRoom(lJmpPid, lJmpTid, lJmpSid, "");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws the big award's gift count on the award panel and the pool's on the play panel;
        /// -1 clears a panel that has nothing to show.
        /// </summary>
        public void setCombo()
        {
            try
            {
                if (_multiplyBimapImage == null)
                {
                    _multiplyBimapImage = LoadImage("multiply");
                }
                if (_awardComboCtrl != null)
                {
                    _awardComboCtrl.SetCombo(bigAwardInfo.lUid != 0 ? bigAwardInfo.iGiftCount : -1);
                }
                if (_playComboCtrl != null)
                {
                    _playComboCtrl.SetCombo(tAwardPoolInfo != null ? tAwardPoolInfo.iAwardGiftCount : -1);
                }
            }
            catch
            {
            }
        }

        public BitmapImage getBitmapCacheByNum(int num)
        {
            if (_numBitmapCache == null)
            {
                _numBitmapCache = new Dictionary<int, BitmapImage>();
            }
            BitmapImage image;
            if (!_numBitmapCache.TryGetValue(num, out image))
            {
                image = LoadImage(num.ToString());
                if (image != null)
                {
                    _numBitmapCache[num] = image;
                }
            }
            return image;
        }

        private static BitmapImage LoadImage(string name)
        {
            try
            {
                return new BitmapImage(new Uri(string.Format("pack://application:,,,/Zenterix.WatchFrame.ChargeStationView;Component/Resources/combo/{0}.png", name)));
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Back to the state before any answer; the window's Closed handler forgets the window.
        /// </summary>
        public void CleanState()
        {
            bIsShowQuestion = false;
            sSendGiftCount = "1";
            iBigAwardRemainOrg = 0;
            iBigAwardRemainTime = 0;
            iBigAwardPoolCountDownOrg = 0;
            iBigAwardPoolCountDownSeconds = 0;
            iSendGiftItemId = 0;
            bigAwardInfo = null;
            tAwardPoolInfo = null;
            _vPrizeUserList = new List<GiftInventPrizeUserInfo>();
            _iPrizeIndex = -1;
            curPrizeInfo = null;
            vUserRankList = new ObservableCollection<MemberInfo>();
            vPresenterRankList = new ObservableCollection<MemberInfo>();
        }
    }
}
