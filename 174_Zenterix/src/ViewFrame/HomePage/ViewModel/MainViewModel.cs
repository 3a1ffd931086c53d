using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using Wup;
using ZENTERIX;
using Zenterix.MessageBus.CmdNet;
using Zenterix.ViewFrame.HomePage.Model;

namespace Zenterix.ViewFrame.HomePage.ViewModel
{
    /// <summary>
    /// The home page's shared model: banners, the recommended match lives and the game groups
    /// (online, single, joy, mobile) whose lives are fetched group by group as the page scrolls.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        private static MainViewModel _instance;

        private string _sCompetitionNetReqDomain = "http://www.live-portal.example";

        public static MainViewModel Instance()
        {
            if (_instance == null)
            {
                _instance = new MainViewModel();
            }
            return _instance;
        }

        public bool bLoaded { get; set; }

        public Action ScrollToHomeAction { get; set; }

        public Action ShowSecLine { get; set; }

        private int _iRadioBannerItemImageWidth = 180;
        public int iRadioBannerItemImageWidth
        {
            get { return _iRadioBannerItemImageWidth; }
            set { Set("iRadioBannerItemImageWidth", ref _iRadioBannerItemImageWidth, value); }
        }

        private int _iRadioBannerItemImageHeight = 108;
        public int iRadioBannerItemImageHeight
        {
            get { return _iRadioBannerItemImageHeight; }
            set { Set("iRadioBannerItemImageHeight", ref _iRadioBannerItemImageHeight, value); }
        }

        private int _iRadioBannerItemHoverImageWidth = 188;
        public int iRadioBannerItemHoverImageWidth
        {
            get { return _iRadioBannerItemHoverImageWidth; }
            set { Set("iRadioBannerItemHoverImageWidth", ref _iRadioBannerItemHoverImageWidth, value); }
        }

        private int _iGameShowControlWidth = 256;
        public int iGameShowControlWidth
        {
            get { return _iGameShowControlWidth; }
            set { Set("iGameShowControlWidth", ref _iGameShowControlWidth, value); }
        }

        private int _iGameShowControlHeight = 208;
        public int iGameShowControlHeight
        {
            get { return _iGameShowControlHeight; }
            set { Set("iGameShowControlHeight", ref _iGameShowControlHeight, value); }
        }

        private int _iGameShowControlImageHeight = 135;
        public int iGameShowControlImageHeight
        {
            get { return _iGameShowControlImageHeight; }
            set { Set("iGameShowControlImageHeight", ref _iGameShowControlImageHeight, value); }
        }

        private Thickness _GameShowControlInnerMargin = new Thickness(7);
        public Thickness GameShowControlInnerMargin
        {
            get { return _GameShowControlInnerMargin; }
            set { Set("GameShowControlInnerMargin", ref _GameShowControlInnerMargin, value); }
        }

        private ObservableCollection<BannerItem> _vBanners = new ObservableCollection<BannerItem>();
        public ObservableCollection<BannerItem> vBanners
        {
            get { return _vBanners; }
            set { Set("vBanners", ref _vBanners, value); }
        }

        private ObservableCollection<GameInfoInClassItem> _vMatchLives = new ObservableCollection<GameInfoInClassItem>();
        public ObservableCollection<GameInfoInClassItem> vMatchLives
        {
            get { return _vMatchLives; }
            set { Set("vMatchLives", ref _vMatchLives, value); }
        }

        public GameItemGroup vOnlineGameItemGroup { get; } = new GameItemGroup();
        public GameItemGroup vSingleGameItemGroup { get; } = new GameItemGroup();
        public GameItemGroup vJoyGameItemGroup { get; } = new GameItemGroup();
        public GameItemGroup vMobileGameItemGroup { get; } = new GameItemGroup();

        /// <summary>
        /// The home list (game id 0) of mobileui carries the banners.
        /// </summary>
        public void reqHomeBannerData()
        {
            try
            {
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<UserRecListReq>(MakeRecListReq(0), "mobileui", "getRecListByGame");
                tafReq.act = (UniPacket pack) =>
                {
                    try
                    {
                        UserRecListRsp rsp = WupHelper.PacketToResp<UserRecListRsp>(pack);
                        if (rsp == null || rsp.vBanners == null)
                        {
                            return;
                        }
                        DispatcherHelper.CheckBeginInvokeOnUI(() => { vBanners = new ObservableCollection<BannerItem>(rsp.vBanners); });
                    }
                    catch (Exception)
                    {
                    }
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Asks liveui for the game categories; the first four, in the answer's order, become the
        /// online, single, joy and mobile groups. The online group's lives are fetched at once.
        /// </summary>
        public void InitListData()
        {
            try
            {
                GetAllCategoryGameReq req = new GetAllCategoryGameReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId(true);
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<GetAllCategoryGameReq>(req, "liveui", "getAllCategoryGame");
                tafReq.act = (UniPacket pack) =>
                {
                    try
                    {
                        GetAllCategoryGameRsp rsp = WupHelper.PacketToResp<GetAllCategoryGameRsp>(pack);
                        if (rsp == null || rsp.vCategoryInfo == null)
                        {
                            return;
                        }
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            HomeListReader.FillGroups(rsp, vOnlineGameItemGroup, vSingleGameItemGroup, vJoyGameItemGroup, vMobileGameItemGroup);
                            IncreaseListData(vOnlineGameItemGroup);
                        });
                    }
                    catch (Exception)
                    {
                    }
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fetches the lives of each game of the group that has none yet.
        /// </summary>
        public void IncreaseListData(GameItemGroup group)
        {
            if (group == null)
            {
                return;
            }
            foreach (GameItem item in group.vHotLiveItems)
            {
                if (item.bHasLives)
                {
                    continue;
                }
                RequestGameLives(item, group == vOnlineGameItemGroup);
            }
        }

        private void RequestGameLives(GameItem item, bool bSecLine)
        {
            try
            {
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<UserRecListReq>(MakeRecListReq(item.iGameID), "mobileui", "getRecListByGame");
                tafReq.act = (UniPacket pack) =>
                {
                    try
                    {
                        UserRecListRsp rsp = WupHelper.PacketToResp<UserRecListRsp>(pack);
                        if (rsp == null)
                        {
                            return;
                        }
                        var vLives = HomeListReader.ToLiveItems(rsp, item.iGameID);
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            item.vGameLives = vLives;
                            item.bHasLives = true;
                            item.lLastTime = DateTime.Now.Ticks;
                            if (bSecLine && ShowSecLine != null)
                            {
                                ShowSecLine();
                            }
                        });
                    }
                    catch (Exception)
                    {
                    }
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception)
            {
            }
        }

        private static UserRecListReq MakeRecListReq(int iGameId)
        {
            UserRecListReq req = new UserRecListReq();
            req.tId = global::MsgBus.CenterInfo.Instance().UserId(true);
            req.vContext = new List<byte>();
            req.iContentType = 0;
            req.iGameId = iGameId;
            req.tLocation = new LocationPos();
            req.sFilterTagId = "";
            return req;
        }

        /// <summary>
        /// The recommended match lives come from the competition site as JSON.
        /// </summary>
        public void RequestRecommendMatchGameLiveList()
        {
            try
            {
                HttpGetReq req = new HttpGetReq();
                req.sUrl = _sCompetitionNetReqDomain + @"/cache.php?m=InternationMatchApi&do=getIndexMatchRecommend";
                req.actCallback = new Action<String, Object>((sResponse, obj) =>
                {
                    var vLives = HomeListReader.ParseMatchLives(sResponse);
                    if (vLives != null)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() => { vMatchLives = vLives; });
                    }
                });
                Zenterix.MessageBus.NetImpl.Impl.HttpGetRequest(req);
            }
            catch (Exception)
            {
            }
        }
    }
}
