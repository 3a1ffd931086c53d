using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using Wup;
using ZENTERIX;

namespace Zenterix.ViewFrame.SearchPage.ViewModel
{
    /// <summary>
    /// Searches the key each GoSearch brings (liveui getResultByKeyWord), shows the lives of the
    /// answer 24 at first and 12 more at a time, and pages the streamers (getPresenterPageInfo).
    /// </summary>
    public class SearchViewModel : ViewModelBase
    {
        private const int _iMaxLive = 24;
        private const int _iIncreaseLive = 12;
        private const int kPageSize = 80;

        private string _sSearchKey;
        private GetResultByKeyWordRsp _searchDataRsp;
        private List<LiveChannelInfo> _vSubChannelInfo = new List<LiveChannelInfo>();
        private GetPresenterPageInfoRsp _presenterPageRsp;

        public string sSearchKey { get => _sSearchKey; set => this.Set(nameof(sSearchKey), ref _sSearchKey, value); }
        public GetResultByKeyWordRsp SearchDataRsp { get => _searchDataRsp; set => this.Set(nameof(SearchDataRsp), ref _searchDataRsp, value); }
        public List<LiveChannelInfo> vSubChannelInfo { get => _vSubChannelInfo; set => this.Set(nameof(vSubChannelInfo), ref _vSubChannelInfo, value); }
        public GetPresenterPageInfoRsp PresenterPageRsp { get => _presenterPageRsp; set => this.Set(nameof(PresenterPageRsp), ref _presenterPageRsp, value); }
        public Action ResetTabAction { get; set; }
        public Action PresenterPageScrollToHomeAction { get; set; }

        public SearchViewModel()
        {
            global::Zenterix.MessageBus.CommImpl.Impl.Register(typeof(global::Zenterix.MessageBus.CmdPage.ViewType.GoSearch), (obj) =>
            {
                var cmd = obj as global::Zenterix.MessageBus.CmdPage.ViewType.GoSearch;
                if (cmd != null)
                {
                    DoSearch(cmd.sSearchKey);
                }
            });
        }

        public void DoSearch(string sKey)
        {
            try
            {
                var req = new GetResultByKeyWordReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                req.iPresentFirstPageNum = 1;
                req.iLiveFirstPageNum = 1;
                req.iTerminalType = 4;
                req.sKeyWord = sKey;
                req.iLivePageSize = 500;
                // The key is the cache id of the streamer pages asked later.
                sSearchKey = sKey;
                var pk = new global::Zenterix.MessageBus.CmdNet.TafReq();
                pk.Pack = WupHelper.MakeupPacket<GetResultByKeyWordReq>(req, "liveui", "getResultByKeyWord");
                pk.act = OnSearch;
                global::Zenterix.MessageBus.NetImpl.Impl.NetRequest(pk);
            }
            catch (Exception) { }
        }

        private void OnSearch(UniPacket pk)
        {
            try
            {
                var rsp = WupHelper.PacketToResp<GetResultByKeyWordRsp>(pk);
                if (rsp == null)
                {
                    return;
                }

                SearchDataRsp = rsp;
                vSubChannelInfo = (rsp.vSubChannelInfo ?? new List<LiveChannelInfo>()).Take(_iMaxLive).ToList();
                ResetTabAction?.Invoke();
            }
            catch (Exception) { }
        }

        public void IncreaseLiveData()
        {
            if (SearchDataRsp?.vSubChannelInfo == null)
            {
                return;
            }

            vSubChannelInfo = SearchDataRsp.vSubChannelInfo.Take(vSubChannelInfo.Count + _iIncreaseLive).ToList();
        }

        public void SearchPresenterList(int iPage)
        {
            try
            {
                var req = new GetPresenterPageInfoReq();
                req.iPageNum = iPage;
                req.sCacheId = sSearchKey;
                req.iPageSize = kPageSize;
                req.iTerminalType = 4;
                var pk = new global::Zenterix.MessageBus.CmdNet.TafReq();
                pk.Pack = WupHelper.MakeupPacket<GetPresenterPageInfoReq>(req, "liveui", "getPresenterPageInfo");
                pk.act = (obj) =>
                {
                    var rsp = WupHelper.PacketToResp<GetPresenterPageInfoRsp>(obj);
                    if (rsp != null)
                    {
                        PresenterPageRsp = rsp;
                        PresenterPageScrollToHomeAction?.Invoke();
                    }
                };
                global::Zenterix.MessageBus.NetImpl.Impl.NetRequest(pk);
            }
            catch (Exception) { }
        }
    }
}
