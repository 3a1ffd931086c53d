/*
 * Sends UI analytics events for the customer-service order screens and defines the model of one
 * order card in the top header bar. Each public Report method builds a list of key/value string
 * tuples, either inline or through a private helper. It then passes that list with a fixed event
 * name to the IM service's reporter. When the reporter is null nothing is sent, and every
 * exception is swallowed so a failed report doesn't reach the caller. HeaderOrderInfo holds one
 * order's local state, title, icon and identifiers for the header card.
 */
using System.Collections.Generic;
using ZENTERIX;
using ZENROLIX.ViewModel;

namespace ZENROLIX.JiaoyouOrder.CustomerService.Model
{
    /// <summary>
    /// All members are static. The uid reported under "label" is either passed in or read from
    /// IMVM's customer-service uid at the time of the call.
    /// </summary>
    public class EventReporter
    {
        /// <summary>
        /// 上报，显示订单邀请消息弹窗
        /// </summary>
        /// <param name="sOrderId"></param>
        /// <param name="lUid"></param>
        /// <param name="sTitle"></param>
        public static void ReportShowPopupWnd(string sOrderId, long lUid, string sTitle)
        {
            try
            {
                // The empty button name makes the helper leave out button_name, so show events
                // carry only order_id, label and title.
                var vProps = GetPopupWndProp(sOrderId, lUid, sTitle, "");
                IMService.Instance.Reporter?.ReportEventWithParam("show/official_playpartner_message_popup", "", vProps);
            }
            catch
            {

            }

        }

        /// <summary>
        /// 上报，点击订单邀请消息弹窗上按钮
        /// </summary>
        /// <param name="sOrderId"></param>
        /// <param name="lUid"></param>
        /// <param name="sTitle"></param>
        /// <param name="sBtnName"></param>
        public static void ReportClickPopupWnd(string sOrderId, long lUid, string sTitle, string sBtnName)
        {
            try
            {
                var vProps = GetPopupWndProp(sOrderId, lUid, sTitle, sBtnName);
                IMService.Instance.Reporter?.ReportEventWithParam("click/official_playpartner_message_popup", "", vProps);
            }
            catch
            {
            }

        }

        /// <summary>
        /// Builds the property list shared by both popup events in a fixed order, adding
        /// button_name only when it is not blank. For example, ("A1", 42, "T", "") gives
        /// order_id=A1, label=42 and title=T.
        /// </summary>
        private static List<System.Tuple<string, string>> GetPopupWndProp(string sOrderId, long lUid, string sTitle, string sBtnName)
        {
            var vProps = new List<System.Tuple<string, string>>();
            try
            {
                vProps.Add(new System.Tuple<string, string>("order_id", sOrderId));
                vProps.Add(new System.Tuple<string, string>("label", lUid.ToString()));
                vProps.Add(new System.Tuple<string, string>("title", sTitle));
                if (!string.IsNullOrWhiteSpace(sBtnName))
                {
                    vProps.Add(new System.Tuple<string, string>("button_name", sBtnName));
                }

            }
            catch
            {
            }

            return vProps;
        }

        public static void ReportOfficialInvitationCardClick(string sOrderId, bool bIsClickBody)
        {
            try
            {
                // true reports area "body" and false reports "pay". The master uid 0 passed below
                // makes GetMsgCardProp leave out master_uid.
                string sArea = bIsClickBody ? "body" : "pay";
                ReportMsgCardClick(sOrderId, IMVM.Instance.lPeiWanCustomerServiceUid, 0, sArea);
            }
            catch
            {
            }

        }

        public static void ReportRcmdMasterCardClick(long lMasterId, bool bIsClickBody)
        {
            try
            {
                string sArea = bIsClickBody ? "body" : "choose_master";
                // The empty order id drops order_id from the properties, so master-card clicks
                // identify the card by master_uid when lMasterId is positive.
                ReportMsgCardClick("", IMVM.Instance.lPeiWanCustomerServiceUid, lMasterId, sArea);
            }
            catch
            {
            }

        }

        private static void ReportMsgCardClick(string sOrderId, long lUid, long lMasterId, string sArea)
        {
            try
            {
                var vProps = GetMsgCardProp(sOrderId, lUid, lMasterId, sArea);
                IMService.Instance.Reporter?.ReportEventWithParam("click/interactive_privatemessage", "", vProps);
            }
            catch
            {

            }

        }

        /// <summary>
        /// Optional fields come first: order_id only when not blank, and master_uid only when
        /// lMasterId &gt; 0. Then label, area and the constant identity "2" are always added.
        /// </summary>
        private static List<System.Tuple<string, string>> GetMsgCardProp(string sOrderId, long lUid, long lMasterId, string sArea)
        {
            var vProps = new List<System.Tuple<string, string>>();
            try
            {
                if (!string.IsNullOrWhiteSpace(sOrderId))
                {
                    vProps.Add(new System.Tuple<string, string>("order_id", sOrderId));
                }
                if (lMasterId > 0)
                {
                    vProps.Add(new System.Tuple<string, string>("master_uid", lMasterId.ToString()));
                }
                vProps.Add(new System.Tuple<string, string>("label", lUid.ToString()));
                vProps.Add(new System.Tuple<string, string>("area", sArea));
                vProps.Add(new System.Tuple<string, string>("identity", "2"));
            }
            catch
            {

            }

            return vProps;
        }


        public static void ReportHeaderCardShow(string sOrderId, string sBtnName)
        {
            try
            {
                // Show events pass an empty area and click events pass an empty button name, so
                // each event carries only one of button_name or area.
                var vProps = GetHeadCardProp(sOrderId, IMVM.Instance.lPeiWanCustomerServiceUid, sBtnName, "");
                IMService.Instance.Reporter?.ReportEventWithParam("show/service_progress_card", "", vProps);
            }
            catch
            {
            }

        }

        public static void ReportHeaderCardClick(string sOrderId, string sArea)
        {
            try
            {
                var vProps = GetHeadCardProp(sOrderId, IMVM.Instance.lPeiWanCustomerServiceUid, "", sArea);
                IMService.Instance.Reporter?.ReportEventWithParam("click/service_progress_card", "", vProps);
            }
            catch
            {
            }

        }

        /// <summary>
        /// order_id and label are always added, even when the order id is empty; button_name and
        /// area are added only when not blank, and identity is fixed at "2".
        /// </summary>
        private static List<System.Tuple<string, string>> GetHeadCardProp(string sOrderId, long lUid, string sBtnName, string sArea)
        {
            var vProps = new List<System.Tuple<string, string>>();
            try
            {
                vProps.Add(new System.Tuple<string, string>("order_id", sOrderId));
                vProps.Add(new System.Tuple<string, string>("label", lUid.ToString()));
                if (!string.IsNullOrWhiteSpace(sBtnName))
                {
                    vProps.Add(new System.Tuple<string, string>("button_name", sBtnName));
                }
                if (!string.IsNullOrWhiteSpace(sArea))
                {
                    vProps.Add(new System.Tuple<string, string>("area", sArea));
                }
                vProps.Add(new System.Tuple<string, string>("identity", "2"));
            }
            catch
            {
            }

            return vProps;
        }

        public static void ReportSendMsg(long lUid, bool bRet)
        {
            try
            {
                var vProps = new List<System.Tuple<string, string>>();
                vProps.Add(new System.Tuple<string, string>("label", lUid.ToString()));
                vProps.Add(new System.Tuple<string, string>("content_type", "1"));
                // result is "0" when bRet is true and "1" when it is false; content_type is always
                // "1".
                vProps.Add(new System.Tuple<string, string>("result", bRet ? "0" : "1"));
                IMService.Instance.Reporter?.ReportEventWithParam("click/huyalettersession/send", "", vProps);
            }
            catch
            {
            }

        }

        public static void ReportSessionClick(long lSessionId, bool bIsManualClick)
        {
            try
            {
                var vProps = new List<System.Tuple<string, string>>();
                vProps.Add(new System.Tuple<string, string>("label", lSessionId.ToString()));
                // click_type is "1" for a manual click and "0" otherwise.
                vProps.Add(new System.Tuple<string, string>("click_type", bIsManualClick ? "1":"0"));
                IMService.Instance.Reporter?.ReportEventWithParam("click/noticecenter_list", "", vProps);
            }
            catch
            {
            }

        }
    }

    /// <summary>
    /// Model bound to one header order card. iLocalOrderState, imgIcon and sTitle are set through
    /// ViewModelBase.Set. orderInfo, sOrderId and sSkillIcon are plain fields filled in when the
    /// card is built.
    /// </summary>
    public class HeaderOrderInfo : ViewModelBase
    {
        public int iLocalOrderState 
        { 
            get => _iLocalOrderState; 
            set => this.Set(() => iLocalOrderState, ref _iLocalOrderState, value); 
        }
        /// <summary>
        /// Starts at 1. The header view model overwrites it with 1 or 2 taken from its server-state
        /// map.
        /// </summary>
        private int _iLocalOrderState = 1;

        /// <summary>
        /// 游戏图标
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage imgIcon
        {
            get => _imgIcon;
            set => this.Set(() => imgIcon, ref _imgIcon, value);
        }
        private System.Windows.Media.Imaging.BitmapImage _imgIcon;

        public ACOrderInfo orderInfo;
        public string sOrderId = "";
        public string sSkillIcon = "";

        public string sTitle 
        { 
            get => _sTitle; 
            set => this.Set(() => sTitle, ref _sTitle, value); 
        }
        private string _sTitle = "";
    }
}
