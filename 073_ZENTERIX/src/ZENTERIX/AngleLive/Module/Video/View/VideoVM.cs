using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;
using VelreNex.MultiViewWatch;
using Wup;
using Zenterix.AngleLive.Module.Video.Model;
using Zenterix.AngleLive.Protocal.Business;

namespace Zenterix.AngleLive.Module.Video.View
{
    /// <summary>
    /// One video slot (1 to 3): plays the anchor that the panel's PlayVideo gives the slot, through
    /// the live info, the chosen line and stream, and its CDN token. The shared Instance only holds
    /// the older views' tips.
    /// </summary>
    public class VideoVM : ViewModelBase
    {
        static readonly Lazy<VideoVM> _instance = new Lazy<VideoVM>(() => new VideoVM(null, 0));
        public static VideoVM Instance => _instance.Value;

        private readonly VideoView view_;
        private readonly MsgBusImpl msgBusImpl_ = new MsgBusImpl();
        private LineItem selectedLine_;
        private int iDefaultBitRateFromServer_;

        public int iVideoIndex { get; }
        public long anchorId { get; private set; }
        public bool _bPayLiveRoom = false;
        public int iLastUserSelectBitRate { get; set; }
        public int iAutoSwitchStreamAfterLogin { get; set; }
        public int iOldVolume { get; set; }

        public VideoVM(VideoView view, int videoIndex)
        {
            view_ = view;
            iVideoIndex = videoIndex;
            if (view_ == null)
            {
                return;
            }

            msgBusImpl_.vRegisters = new List<string>
            {
                typeof(PlayVideo).ToString(),
                typeof(StreamStateChanged).ToString(),
            };
            msgBusImpl_.InvokeBusRecv = OnBusRecv;
            MsgService.Register(msgBusImpl_);
        }

        bool bIsPlaying_;
        public bool bIsPlaying { get { return bIsPlaying_; } set { Set("bIsPlaying", ref bIsPlaying_, value); } }

        int iVolume_ = 100;
        public int iVolume { get { return iVolume_; } set { Set("iVolume", ref iVolume_, value); } }

        bool bVolBtnHover_;
        public bool bVolBtnHover { get { return bVolBtnHover_; } set { Set("bVolBtnHover", ref bVolBtnHover_, value); } }

        bool bVolPopupHover_;
        public bool bVolPopupHover { get { return bVolPopupHover_; } set { Set("bVolPopupHover", ref bVolPopupHover_, value); } }

        bool bShowToolWindowWidgets_;
        public bool bShowToolWindowWidgets { get { return bShowToolWindowWidgets_; } set { Set("bShowToolWindowWidgets", ref bShowToolWindowWidgets_, value); } }

        StreamItem playNowStreamItem_;
        public StreamItem PlayNowStreamItem { get { return playNowStreamItem_; } set { Set("PlayNowStreamItem", ref playNowStreamItem_, value); } }

        ObservableCollection<LineItem> vLines_ = new ObservableCollection<LineItem>();
        public ObservableCollection<LineItem> vLines { get { return vLines_; } set { Set("vLines", ref vLines_, value); } }

        bool bShowDisableTips1_, bShowDisableTips2_, bShowDisableTips3_;
        public bool bShowDisableTips1 { get { return bShowDisableTips1_; } set { Set("bShowDisableTips1", ref bShowDisableTips1_, value); } }
        public bool bShowDisableTips2 { get { return bShowDisableTips2_; } set { Set("bShowDisableTips2", ref bShowDisableTips2_, value); } }
        public bool bShowDisableTips3 { get { return bShowDisableTips3_; } set { Set("bShowDisableTips3", ref bShowDisableTips3_, value); } }

        string sDisableTipsText1_ = "", sDisableTipsText2_ = "", sDisableTipsText3_ = "";
        public string sDisableTipsText1 { get { return sDisableTipsText1_; } set { Set("sDisableTipsText1", ref sDisableTipsText1_, value); } }
        public string sDisableTipsText2 { get { return sDisableTipsText2_; } set { Set("sDisableTipsText2", ref sDisableTipsText2_, value); } }
        public string sDisableTipsText3 { get { return sDisableTipsText3_; } set { Set("sDisableTipsText3", ref sDisableTipsText3_, value); } }

        private void OnBusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                if (uri == typeof(PlayVideo).ToString())
                {
                    PlayVideo msg = WupHelper.ByteToResp<PlayVideo>(data.ToArray());
                    if (msg == null || msg.iVideoIndex != iVideoIndex)
                    {
                        return;
                    }
                    if (msg.bPlay)
                    {
                        anchorId = msg.lPid;
                        bIsPlaying = true;
                        RefreshStream();
                    }
                    else
                    {
                        anchorId = 0;
                        bIsPlaying = false;
                        StopPlay();
                    }
                }
                else if (uri == typeof(StreamStateChanged).ToString())
                {
                    // A broken stream of this slot's anchor is asked for again while it should play.
                    StreamStateChanged state = WupHelper.ByteToResp<StreamStateChanged>(data.ToArray());
                    if (state != null && state.lPid == anchorId && state.state != 0 && bIsPlaying)
                    {
                        RefreshStream();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void RefreshStream()
        {
            if (anchorId <= 0)
            {
                return;
            }
            ZENTERIX.GetLivingInfoReq req = new ZENTERIX.GetLivingInfoReq
            {
                tId = FXService.Instance.UserId(),
                lPresenterUid = anchorId,
                sPassword = ""
            };
            TafReq tafReq = new TafReq
            {
                eReqMode = ReqMode.TARS_FUNCTIONCALL_MODE,
                reqPack = WupHelper.MakeupPacket(req, "liveui", "getLivingInfo"),
                OnCallRsp = OnRspGetLivingInfo
            };
            NetService.Instance.Req(tafReq);
        }

        private void OnRspGetLivingInfo(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.iSuccess != 0 || obj.rspPack == null)
                {
                    return;
                }
                ZENTERIX.GetLivingInfoRsp livingInfo = WupHelper.PacketToResp<ZENTERIX.GetLivingInfoRsp>(obj.rspPack);
                // Secret rooms (905), rooms without streams and source type 10 are not played here.
                if (livingInfo == null || obj.retCode == 905 || livingInfo.tNotice.vStreamInfo.Count == 0 || livingInfo.tNotice.iSourceType == 10)
                {
                    StopPlay();
                    return;
                }

                LineItem curSelectLine = null;
                ObservableCollection<LineItem> lines = new ObservableCollection<LineItem>();
                int iBitRate = livingInfo.tStreamSettingNotice != null ? livingInfo.tStreamSettingNotice.iBitRate : 0;
                iDefaultBitRateFromServer_ = livingInfo.tNotice.iPCDefaultBitRate;
                VideoView1.GetStreamLine(livingInfo.tNotice, ref curSelectLine, ref lines, iBitRate);
                Helper.InvokeOnUIAsync(() => vLines = lines);
                if (curSelectLine == null)
                {
                    return;
                }
                selectedLine_ = curSelectLine;
                PlayStreamItem(SelectStream(curSelectLine), true);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// The user's last bitrate when the line has it, else the first stream at or under the
        /// server's default (2500 when none), else the line's first.
        /// </summary>
        internal StreamItem SelectStream(LineItem line)
        {
            if (line == null || line.vStreamItems.Count == 0)
            {
                return null;
            }
            foreach (var item in line.vStreamItems)
            {
                if (iLastUserSelectBitRate > 0 && item.MultiStreamInfo.iBitRate == iLastUserSelectBitRate)
                {
                    return item;
                }
            }
            int iDefaultRate = iDefaultBitRateFromServer_ > 0 ? iDefaultBitRateFromServer_ : 2500;
            foreach (var item in line.vStreamItems)
            {
                int rate = item.MultiStreamInfo.iBitRate > 0 ? item.MultiStreamInfo.iBitRate : item.LiveRate;
                if (rate <= iDefaultRate)
                {
                    return item;
                }
            }
            return line.vStreamItems[0];
        }

        public void PlayStreamItem(StreamItem item, bool bAuto)
        {
            if (item == null || item.MultiStreamInfo == null || item.StreamInfo == null)
            {
                StopPlay();
                return;
            }
            PlayNowStreamItem = item;
            ZENTERIX.GetCdnTokenReq req = new ZENTERIX.GetCdnTokenReq
            {
                stream_name = item.StreamInfo.sStreamName,
                cdn_type = item.StreamInfo.sCdnType
            };
            TafReq tafReq = new TafReq
            {
                eReqMode = ReqMode.TARS_FUNCTIONCALL_MODE,
                reqPack = WupHelper.MakeupPacket(req, "liveui", "getCdnTokenInfo"),
                OnCallRsp = OnCdnTokenRsp,
                reqContext = item
            };
            NetService.Instance.Req(tafReq);
        }

        private void OnCdnTokenRsp(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.retCode != 0 || obj.rspPack == null)
                {
                    return;
                }
                ZENTERIX.GetCdnTokenRsp tokenRsp = WupHelper.PacketToResp<ZENTERIX.GetCdnTokenRsp>(obj.rspPack);
                StreamItem item = obj.reqContext as StreamItem;
                if (tokenRsp == null || item == null)
                {
                    return;
                }
                StreamInfo streamInfo = BuildStreamInfo(item, tokenRsp.flv_anti_code, selectedLine_ != null ? selectedLine_.LineIndex : item.LineIndex);
                Helper.InvokeOnUIAsync(() => view_?.StartPlay(streamInfo));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>The FLV address with the token (and the bitrate when not the original).</summary>
        internal StreamInfo BuildStreamInfo(StreamItem item, string sAntiCode, int iLineId)
        {
            string path = $"{item.StreamInfo.sFlvUrl}/{item.StreamInfo.sStreamName}.flv?{sAntiCode}";
            if (item.MultiStreamInfo.iBitRate != 0)
            {
                path = $"{path}&ratio={item.MultiStreamInfo.iBitRate}";
            }
            return new StreamInfo
            {
                lPid = item.StreamInfo.lPresenterUid,
                iCodeRate = item.MultiStreamInfo.iBitRate != 0 ? item.MultiStreamInfo.iBitRate : 4000,
                iLineId = iLineId,
                iStreamType = 1,
                sStreamUrl = $"{path}&uid={FXService.Instance.UserId().lUid}",
                sIpList = "",
                bUserSdkRender = true,
                volume = iVolume
            };
        }

        public void StopPlay()
        {
            Helper.InvokeOnUIAsync(() => view_?.StopPlay());
        }

        public void ChangeVolume(int volume)
        {
            view_?.ChangeVolume(volume);
        }

        /// <summary>Asks the panel to make this slot's anchor the main view.</summary>
        public void ChangeMainView()
        {
            if (anchorId > 0)
            {
                MsgService.PostMsg(new ChangeMainView { lPid = anchorId });
            }
        }

        public void GoToLiveRoom(long lPid)
        {
            if (lPid <= 0)
            {
                return;
            }
            MsgService.PostMsg(new VelreNex.SolvoVo.EnterWatch { bEnter = true, lPid = lPid });
        }

        public Dictionary<string, string> GetReportParams()
        {
            return new Dictionary<string, string>
            {
                { "anchor_uid", anchorId.ToString() },
                { "video_index", iVideoIndex.ToString() },
            };
        }
    }
}
