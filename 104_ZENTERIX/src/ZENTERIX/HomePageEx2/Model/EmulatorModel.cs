/*
 * View model for a recommended emulator game card. It exposes a bindable title, description,
 * cover, button text and game id, and reports the card's impressions and clicks as analytics
 * events carrying the game id, position and trace id. CardLanding opens the card by sending a
 * landing message to the advertising plug-in over the plugin bus, always aimed at the game details
 * page. Every method catches exceptions and logs only their message.
 */
using BelvaTra.Plugin;
using BelvaTra.Report;
using BelvaTra.UI;
using PriviZa;
using PriviZa.Landing;
using System;
using System.Collections.Generic;

namespace Zenterix.HomePageEx2.Model
{
    public class EmulatorModel : ViewModelBase
    {
        public string sLandingUrl { get; set; }
        public string sTraceId { get; set; }

        private string _sTitle = "";
        private string _sDesc = "";
        private string _sCover = "";
        private string _sButtonText = "";
        public string sTitle
        {
            get { return _sTitle; }
            set { Set("sTitle", ref _sTitle, value); }
        }

        public string sDesc
        {
            get { return _sDesc; }
            set { Set("sDesc", ref _sDesc, value); }
        }

        public string sCover
        {
            get { return _sCover; }
            set { Set("sCover", ref _sCover, value); }
        }

        public string sButtonText
        {
            get { return _sButtonText; }
            set { Set("sButtonText", ref _sButtonText, value); }
        }

        private long _lEmulatorGameId;
        public long lEmulatorGameId
        {
            get { return _lEmulatorGameId; }
            set { Set("lEmulatorGameId", ref _lEmulatorGameId, value); }
        }

        /// <summary>
        /// Plain auto-property that does not go through Set. The report methods take the position
        /// from their index argument, not from this property.
        /// </summary>
        public int iAdvInedx  { get; set; }//Position of the element

        /// <summary>
        /// report click games
        /// </summary>
        public void ReportCardClick(int index)
        {   
            try
            {
                // indexpos is the caller's index argument. traceid is sTraceId as it stands; it
                // has no default and may be null.
                WelriTo.ReportEventWithPropParam("click/reco_gamecenter_card", "点击推荐游戏卡片", new List<Tuple<string, string>>() {
                    new Tuple<string, string>("gameid", this.lEmulatorGameId.ToString()),
                    new Tuple<string, string>("indexpos",index.ToString() ),
                     new Tuple<string, string>("traceid", this.sTraceId)}, "首页", "游戏卡片");
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(CardType.kEmulatorCard.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// report card exposure
        /// </summary>
        /// <param name="index"></param>
        public void ReportCardImpression(int index)
        {
            try
            {
                // Sends the same three properties as the click report, under the show event name.
                WelriTo.ReportEventWithPropParam("show/reco_gamecenter_card", "界面中展示游戏卡片时", new List<Tuple<string, string>>() {
                    new Tuple<string, string>("gameid", this.lEmulatorGameId.ToString()),
                    new Tuple<string, string>("indexpos", index.ToString()),
                     new Tuple<string, string>("traceid", this.sTraceId)}, "首页", "游戏卡片");
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(CardType.kEmulatorCard.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Click Landing Page
        /// </summary>
        public void CardLanding()
        {
            try
            {
                // Without a landing URL nothing is sent and nothing is logged.
                if (string.IsNullOrWhiteSpace(this.sLandingUrl))
                {
                    return;
                }
                // The game id, converted to text, travels in the AdvertiseId field. ShowType is a
                // fixed 8, not a value taken from an enum as in the ad card.
                var msg = new AdvertiseLandingMsg
                {
                    AdvertiseId = this.lEmulatorGameId.ToString(), //Indicates the game id, for reportingclickGame events and recordslook
                    LandingUrl = this.sLandingUrl,
                    LandingType = PriviZa.EAdLandingType.EAD_LANDING_TYPE_GAMEDETAIL,//In the Emulator Game scenario, only the game details page is available
                    ShowType = 8
                };
                var pluginData = new Dictionary<string, object>
                {
                    {
                        "PriviZa.Landing.AdvertiseLandingMsg",
                        msg
                    }
                };
                // Same plug-in target and message key as AdvertiseLanding in the ad card.
                PluginService.Instance.SetBusData("Zenterix.Advertise.dll", pluginData);
                LogHelper.AdvLogInfo(CardType.kEmulatorCard.ToString(), "landing msg, url=" + sLandingUrl);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not its stack trace.
                LogHelper.AdvLogError(CardType.kEmulatorCard.ToString(), ex.Message);
            }
        }
    }
}
