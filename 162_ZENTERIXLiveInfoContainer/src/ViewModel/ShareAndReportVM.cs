/*
 * Builds the share links for the current live room and pushes them into a ShareCtrl, as one shared
 * instance reached through Instance(). RequestShareInfo sends only the first request.
 * _requestShareInfo fills the room, player, embed and QR links from the room id and registration
 * ids, and hands them to ShareControl at once. It then asks the server for share text per
 * platform. The reply callback turns that text into one share URL per platform, writes them into
 * the same share-info object and hands it to ShareControl again. ShareControl must be assigned
 * before the first request, since it is used without a null check.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdVideo;
using ZENTERIX;
using MsgBus;
using Wup;

namespace Zenterix.LiveInfoContainer.ViewModel
{
    using System.Web;

    public class ShareAndReportVM : ViewModelBase
    {
        /// <summary>
        /// Platform codes sent to and returned by the share-info service. Numbering starts at 1, so
        /// kLiveShareCopyURL is 7.
        /// </summary>
        enum LiveSharePlatform
        {
            kLiveShareWeixinZone = 1, ///< 微信朋友圈分享
            kLiveShareWeixinFriend, ///< 微信好友分享
            kLiveShareSinaQWeiBo, ///< 新浪微博分享
            kLiveShareQQ, ///< qq分享
            kLiveShareQQZone, ///< QzonQQ空间分享
           kLiveShareBaiDuTieBa, ///< 百度贴吧分享
           kLiveShareCopyURL ///<复制房间URL
        }

        public bool bFullEnterTopCtrl
        {
            set { base.Set(() => this.bFullEnterTopCtrl, ref _bFullEnterTopCtrl, value); }
            get { return _bFullEnterTopCtrl; }
        }

        public bool bShareVisible
        {
            set { base.Set(() => this.bShareVisible, ref _bShareVisible, value); }
            get { return _bShareVisible; }
        }

        static ShareAndReportVM _instance = null;
        static object LockInstance = new object();

        public static ShareAndReportVM Instance()
        {
            if (null == _instance)
            {
                lock (LockInstance)
                {
                    if (null == _instance)
                    {
                        _instance = new ShareAndReportVM();
                    }
                }

            }

            return _instance;
        }
        bool _bShareVisible = true;
        bool _bFullEnterTopCtrl = false;
        ShareCtrl.LiveShareInfo _liveShareInfo = new ShareCtrl.LiveShareInfo();
        public ShareCtrl ShareControl;
        public LiveInfoNotice LiveInfoNoticeCmd = new LiveInfoNotice();

        private ShareAndReportVM()
        {

        }
        /// <summary>
        /// Public flag that gates RequestShareInfo. Once it is false, later calls do nothing unless
        /// something sets it back to true.
        /// </summary>
        public bool bFirstReqShareInfo = true;

        public void RequestShareInfo()
        {
            if (bFirstReqShareInfo)
            {
                bFirstReqShareInfo = false;
                _requestShareInfo(CenterInfo.Instance().lRoomPid, CenterInfo.Instance().lRoomID, CenterInfo.Instance().iRoomSourceType);
            }
        }

        /// <summary>
        /// Starts from a fresh LiveShareInfo on each call, so links from a previous room do not
        /// carry over. The QR link is set only when the network layer has a registration, and its
        /// presenter uid comes from LiveInfoVM rather than from reqlPid. For room id 123, the live
        /// and player links end in /123, and the embed code wraps the player link in a full-size
        /// iframe.
        /// </summary>
        public void _requestShareInfo(long reqlPid, long _iRoomId,int _iSourceType)
        {
            _liveShareInfo = new ShareCtrl.LiveShareInfo();
            var tafReg = NetImpl.Impl.tafRegister;
            if (tafReg != null)
            {
                _liveShareInfo.sQrcodeUrl =
                    @"http://rel.zenterix.com/room?sid="
                    + tafReg.lTid.ToString()
                    + "&subsid="
                    + tafReg.lSid.ToString()
                    + "&presenteruid="
                    + LiveInfoVM.Instance().lCurPid.ToString()
                    + "&utm=p&sourceType="
                    + _iSourceType.ToString();
            }

            string sRoomId = _iRoomId.ToString();

            _liveShareInfo.sLiveUrl = @"https://www.zenterix.com/" + sRoomId;
            _liveShareInfo.sLivePlayerUrl = @"http://liveshare.zenterix.com/iframe/" + sRoomId;
            _liveShareInfo.sLivePlayerCodeUrl = @"<iframe width=""100%"" height=""100%""  frameborder=""0"" scrolling=""no"" src=""http://liveshare.zenterix.com/iframe/" 
                + sRoomId + @""" ></iframe>";

            // First push: the static links show before the server reply arrives, and the platform
            // links stay empty until then.
            ShareControl.SetShareInfo(_liveShareInfo);

            //请求分享信息
            var req = new GetLiveShareInfoBatchReq
            {
                tId = CenterInfo.Instance().UserId(true),
                lPresenterUid = reqlPid,
                sAction = "http://www.zenterix.com/",
                vPlatform = new List<int>()
            };
            // Asks for text for codes 3 to 6 only. kLiveShareWeixinZone, kLiveShareWeixinFriend
            // and kLiveShareCopyURL are not requested, so their links are never built here.
            req.vPlatform.Add((int)LiveSharePlatform.kLiveShareSinaQWeiBo);
            req.vPlatform.Add((int)LiveSharePlatform.kLiveShareQQ);
            req.vPlatform.Add((int)LiveSharePlatform.kLiveShareQQZone);
            req.vPlatform.Add((int)LiveSharePlatform.kLiveShareBaiDuTieBa);

            var TarReq = new TafReq();
            TarReq.Pack = WupHelper.MakeupPacket(req, "mobileui", "getLiveShareInfoBatch");
            TarReq.act = obj =>
            {
                // Drops the reply if the current presenter changed while the request was in
                // flight, so an older room's text does not overwrite the new room's links.
                if (LiveInfoVM.Instance().lCurPid != reqlPid)
                {
                    return;
                }

                var rspsh = WupHelper.PacketToResp<GetLiveShareInfoBatchRsp>(obj);
                if (rspsh == null)
                {
                    return;
                }

                if (rspsh.vInfos.Count > 0)
                {
                    // The loop writes into whatever object _liveShareInfo holds when the callback
                    // runs. An exception while building the links skips the second SetShareInfo
                    // call.
                    try
                    {
                        //解析返回传回的数据
                        foreach (var lShareInfo in rspsh.vInfos)
                        {
                            string sTitle = lShareInfo.sTitle;
                            string sContent = lShareInfo.sContent;
                            string sImageUrl = lShareInfo.sImageUrl;
                            string sAction = lShareInfo.sAction;
                            // Title and content are URL-encoded before use, but sAction and
                            // sImageUrl are put into the links as received.
                            string sTitleUTF8 = HttpUtility.UrlEncode(sTitle);

                            switch (lShareInfo.iPlatform)
                            {
                                //QQ分享
                                case (int)LiveSharePlatform.kLiveShareQQ:
                                    string summaryQQ = HttpUtility.UrlEncode(sContent);
                                    string sQQShareUrl =
                                       @"http://connect.qq.com/widget/shareqq/index.html?url=" + sAction
                        + @"&desc=" + summaryQQ + @"&title=" + sTitleUTF8 + @"&pics="
                        + sImageUrl + @"&summary=" + summaryQQ;
                                    _liveShareInfo.sQQShareUrl = sQQShareUrl;

                                    break;
                                //QZone分享
                                case (int)LiveSharePlatform.kLiveShareQQZone:
                                    string summaryQZone = HttpUtility.UrlEncode(sContent);
                                    string sDesc = sContent + @" 畅享蓝光直播尽在星河PC客户端：https://www.zenterix.com/download/#pc";
                                    sDesc = HttpUtility.UrlEncode(sDesc);
                                    string sQZoneShareUrl = @"http://sns.qzone.qq.com/cgi-bin/qzshare/cgi_qzshare_onekey?url="
                                        + sAction + @"&title=" + sTitleUTF8 + @"&pics="
                                        + sImageUrl + @"&summary=" + summaryQZone + @"&desc=" + sDesc;
                                    _liveShareInfo.sQZoneShareUrl = sQZoneShareUrl;

                                    break;
                                //百度贴吧分享
                                case (int)LiveSharePlatform.kLiveShareBaiDuTieBa:
                                    // Curly and straight double quotes in both the title and the
                                    // summary become '#' before encoding.
                                    string sTitleTieBa = sTitle.Replace("“", "#");
                                    sTitleTieBa = sTitleTieBa.Replace("”", "#");
                                    sTitleTieBa = sTitleTieBa.Replace("\"", "#");
                                    sTitleTieBa = HttpUtility.UrlEncode(sTitleTieBa);

                                    string SummaryTiebaTemp = sContent;
                                    SummaryTiebaTemp = SummaryTiebaTemp.Replace("“", "#");
                                    SummaryTiebaTemp = SummaryTiebaTemp.Replace("”", "#");
                                    SummaryTiebaTemp = SummaryTiebaTemp.Replace("\"", "#");
                                    SummaryTiebaTemp = HttpUtility.UrlEncode(SummaryTiebaTemp);
                                    string sBaiduShareUrl = @"http://tieba.baidu.com/f/commit/share/openShareApi?title="
                                        + sTitleTieBa + @"&url=" + sAction
                      + @"&to=tieba&type=text&relateUid=&pics=" + sImageUrl
                      + @"&key=&sign=on&desc=&comment=" + SummaryTiebaTemp;

                                    _liveShareInfo.sTieBaShareUrl = sBaiduShareUrl;
                                    break;
                                //微博分享
                                case (int)LiveSharePlatform.kLiveShareSinaQWeiBo:
                                    string sTall = sTitle;
                                    // A fixed promotional line and a label are appended to the
                                    // title before encoding, and the room link is passed
                                    // separately as url.
                                    sTall += "\r\n畅享蓝光直播尽在星河PC客户端：https://www.zenterix.com/download/#pc\r\n本次分享地址：";
                                    sTall = HttpUtility.UrlEncode(sTall);
                                    string sTencentWeiBoShareUrl =
                                        "http://service.weibo.com/share/share.php?url=" + sAction + "&title=" + sTall + "&pic="
                                        + sImageUrl + "&language=zh_cn";

                                    _liveShareInfo.sWeiBoShareUrl = sTencentWeiBoShareUrl;
                                    break;
                            }
                        }
                        //通知界面更新
                        ShareControl.SetShareInfo(_liveShareInfo);

                    }
                    catch
                    { }
                }
            };
            NetImpl.Impl.NetRequest(TarReq);
        }
    }
}
