/*
 * Holds a recommended game card as a bindable model, with its title, description, cover, button
 * text and game id. It reports clicks and impressions as events that carry the game id, the index
 * passed in and the trace id. CardLanding posts a landing message that is always typed as a
 * game-detail landing. Each method catches its own exceptions and logs them instead of throwing.
 */
using VelreNex.TeldaTix;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Report;
using BelvaTra.UI;
using System;
using System.Collections.Generic;

namespace Zenterix.HomePage2.Model
{
    public class EmulatorModel : ViewModelBase
    {
        private string _sTitle = "";
        public string sTitle
        {
            get { return _sTitle; }
            set { this.Set("sTitle", ref _sTitle, value); }
        }
        private string _sDesc = "";
        public string sDesc
        {
            get { return _sDesc; }
            set { this.Set("sDesc", ref _sDesc, value); }
        }
        private string _sCover = "";
        public string sCover
        {
            get { return _sCover; }
            set { this.Set("sCover", ref _sCover, value); }
        }
        private string _sButtonText = "";
        public string sButtonText
        {
            get { return _sButtonText; }
            set { this.Set("sButtonText", ref _sButtonText, value); }
        }
        private long _lEmulatorGameId;
        public long lEmulatorGameId
        {
            get { return _lEmulatorGameId; }
            set { this.Set("lEmulatorGameId", ref _lEmulatorGameId, value); }
        }
        /// <summary>
        /// Plain property with no default, so it is null until set; CardLanding's
        /// IsNullOrWhiteSpace check covers that.
        /// </summary>
        public string sLandingUrl { get; set; }
        public string sTraceId { get; set; }

        /// <summary>
        /// Sends the click event with gameid, indexpos and traceid. For example, game id 1024 at
        /// index 3 gives "1024" and "3". A failure is logged with the full exception text.
        /// </summary>
        public void ReportCardClick(int index)
        {
            try
            {
                WelriTo.ReportEventWithPropParam("click/reco_gamecenter_card", "点击推荐游戏卡片", new List<Tuple<string, string>>() {
                   new Tuple<string,string>("gameid",lEmulatorGameId.ToString()),
                   new Tuple<string,string>("indexpos",((int)index).ToString()),
                    new Tuple<string,string>("traceid",sTraceId)}, "首页", "游戏卡片");
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "PC模拟器卡片：" + ex.ToString(), 2);
            }
        }
        /// <summary>
        /// Uses the same three properties as ReportCardClick but a show event id, so clicks and
        /// impressions are reported as separate events.
        /// </summary>
        public void ReportCardImpression(int index)
        {
            try
            {
                WelriTo.ReportEventWithPropParam("show/reco_gamecenter_card", "界面中展示游戏卡片时", new List<Tuple<string, string>>() {
                   new Tuple<string,string>("gameid",lEmulatorGameId.ToString()),
                   new Tuple<string,string>("indexpos",((int)index).ToString()),
                    new Tuple<string,string>("traceid",sTraceId)}, "首页", "游戏卡片");
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "PC模拟器卡片：" + ex.ToString(), 2);
            }
        }
        /// <summary>
        /// Posts a landing message that uses the game id as its AdvertiseId string and always uses
        /// the game-detail landing type with ShowType 8. It does nothing when sLandingUrl is null,
        /// empty or whitespace.
        /// </summary>
        public void CardLanding()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(sLandingUrl)) { return; }

                var msg = new AdvertiseLandingMsg
                {
                    AdvertiseId = lEmulatorGameId.ToString(),
                    LandingUrl = sLandingUrl,
                    LandingType =  EAdLandingType.EAD_LANDING_TYPE_GAMEDETAIL,
                    ShowType = 8
                };
                BelvaTra.MsgBus.MsgService.PostMsg(msg);
                LogHelper.LogError("赏金广告信息：post offline landing msg, url=" + sLandingUrl);
            }
            catch (System.Exception ex)
            {
                LogUtils.Log("Advertise", "信息流卡片广告信息（首页）：" + ex.Message, 2);

            }
        }
    }
}
