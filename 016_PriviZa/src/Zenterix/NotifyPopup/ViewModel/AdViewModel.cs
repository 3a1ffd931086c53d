using BelvaTra.Report;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Windows;
using Zenterix.NotifyPopup.Advertise.View;

namespace Zenterix.NotifyPopup.ViewModel
{
    /// <summary>
    /// The notice a popup shows, the user's notify switches, and the push reports.
    /// </summary>
    public class AdViewModel : ViewModelBase
    {
        private static readonly Lazy<AdViewModel> lazyVM = new Lazy<AdViewModel>(() => new AdViewModel());

        public static AdViewModel Instance
        {
            get
            {
                return lazyVM.Value;
            }
        }

        private const int kShowSeconds = 10;

        private AdvPopupWnd _advWnd;

        private AdNoiceInfo _baseNoiceInfo = new AdNoiceInfo();

        /// <summary>
        /// The notice on show; the popups bind to the fields below.
        /// </summary>
        public AdNoiceInfo baseNoiceInfo
        {
            get { return _baseNoiceInfo; }
            private set
            {
                _baseNoiceInfo = value ?? new AdNoiceInfo();
                RaisePropertyChanged(nameof(sTitle));
                RaisePropertyChanged(nameof(sAlert));
                RaisePropertyChanged(nameof(sUrls));
            }
        }

        public long lPushId { get { return _baseNoiceInfo.pushId; } }
        public int iAdPopType { get { return _baseNoiceInfo.noticeType; } }
        public string sTitle { get { return _baseNoiceInfo.title; } }
        public string sAlert { get { return _baseNoiceInfo.alert; } }
        public string sUrls { get { return _baseNoiceInfo.action; } }

        /// <summary>
        /// The user's settings, as the main client sends them (SetBusData).
        /// </summary>
        public bool bRecvSubLiveNotify { get; set; } = true;
        public bool bRecvRecommendNotify { get; set; } = true;
        public bool bIsAnchor { get; set; }

        /// <summary>
        /// Takes the switches the main client's settings send; a key it leaves out keeps its value.
        /// </summary>
        public void SetBusData(Dictionary<string, object> cfg)
        {
            if (cfg == null)
                return;
            if (cfg.TryGetValue("RecvSubLiveNotify", out var sub) && sub is bool bSub)
                bRecvSubLiveNotify = bSub;
            if (cfg.TryGetValue("RecvRecommendNotify", out var rec) && rec is bool bRec)
                bRecvRecommendNotify = bRec;
            if (cfg.TryGetValue("IsAnchor", out var anchor) && anchor is bool bAnchor)
                bIsAnchor = bAnchor;
        }

        /// <summary>
        /// A recommend notice shows to a viewer who has not turned them off; a forced one always.
        /// </summary>
        public bool CanShow(AdNoiceInfo info)
        {
            return info.bForceShow || (bRecvRecommendNotify && !bIsAnchor);
        }

        public void ShowAdvertiseWindow(AdNoiceInfo info)
        {
            if (info == null)
                return;
            if (!CanShow(info))
            {
                ReportDivestPush(info.pushId, info.noticeType, info.title, info.alert, info.action, "用户关闭推荐通知，丢弃弹窗",
                    info.sPcPushType, info.sPcPushSubType, info.bForceShow, info.bShowInLiveRoom, "");
                return;
            }

            baseNoiceInfo = info;
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    _advWnd?.Clear();
                    _advWnd = new AdvPopupWnd();
                    _advWnd.ShowActivated = false;
                    _advWnd.Show();
                    var area = SystemParameters.WorkArea;
                    _advWnd.Left = area.Right - _advWnd.ActualWidth;
                    _advWnd.Top = area.Bottom - _advWnd.ActualHeight;
                    _advWnd.StartAdvertise();
                    _advWnd.Start(kShowSeconds);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError("ShowAdvertiseWindow error: " + ex.Message);
                }
            });
        }

        public void ReportClickPush(long pushId, int noticeType, string title, string alert, string action, bool bClose,
            string sPcPushType, string sPcPushSubType, bool bForceShow, bool bShowInLiveRoom)
        {
            var props = PushProps(pushId, noticeType, title, alert, action, sPcPushType, sPcPushSubType, bForceShow, bShowInLiveRoom);
            props.Add(new Tuple<string, string>("button", bClose ? "close" : "open"));
            WelriTo.ReportEventWithPropParam("click/push_popup", "点击推送弹窗", props);
        }

        public void ReportDivestPush(long pushId, int noticeType, string title, string alert, string action, string reason,
            string sPcPushType, string sPcPushSubType, bool bForceShow, bool bShowInLiveRoom, string sExt)
        {
            var props = PushProps(pushId, noticeType, title, alert, action, sPcPushType, sPcPushSubType, bForceShow, bShowInLiveRoom);
            props.Add(new Tuple<string, string>("reason", reason ?? ""));
            props.Add(new Tuple<string, string>("ext", sExt ?? ""));
            WelriTo.ReportEventWithPropParam("status/push_popup_divest", "丢弃推送弹窗", props);
            LogHelper.LogInfo("divest push " + pushId + ": " + reason);
        }

        private static List<Tuple<string, string>> PushProps(long pushId, int noticeType, string title, string alert, string action,
            string sPcPushType, string sPcPushSubType, bool bForceShow, bool bShowInLiveRoom)
        {
            return new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("push_id", pushId.ToString()),
                new Tuple<string, string>("notice_type", noticeType.ToString()),
                new Tuple<string, string>("title", title ?? ""),
                new Tuple<string, string>("alert", alert ?? ""),
                new Tuple<string, string>("action", action ?? ""),
                new Tuple<string, string>("pc_push_type", sPcPushType ?? ""),
                new Tuple<string, string>("pc_push_subtype", sPcPushSubType ?? ""),
                new Tuple<string, string>("force_show", bForceShow ? "1" : "0"),
                new Tuple<string, string>("show_in_liveroom", bShowInLiveRoom ? "1" : "0"),
            };
        }
    }
}
