/*
 * Shows a game's banners in a three-image carousel and handles clicks on them. The banner list
 * comes from one of two places: LivesVM.vBanners when the control first loads with an empty list,
 * or a collection that LivesVM pushes through ActUpdateBannerItems. Both paths end in
 * UpdateImageList, which passes the image URLs to the carousel and reports exposure events. A
 * click finds the banner at the carousel's index and reports it. It then either opens the URL in
 * the default browser, or posts an EnterWatch message with the parsed room id on the control's
 * bus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using VelreNex.SolvoVo;
using Wup;
using Zenterix.LivesPage.Model;
using Zenterix.LivesPage.ViewModel;
using System.Collections.ObjectModel;
using BelvaTra.Plugin.Interface;
using System.Diagnostics;

namespace Zenterix.LivesPage
{
    public partial class GamePageBanner : UserControl
    {
        /// <summary>
        /// Holds the LivesVM singleton, which is also used as DataContext. The field is static, so
        /// every banner instance writes to the same field.
        /// </summary>
        private static LivesVM _vm;
        /// <summary>
        /// Bus endpoint used only to post EnterWatch when a banner leads into a live room.
        /// </summary>
        private MsgBusImpl m_bus;

        /// <summary>
        /// The whole collection is replaced rather than edited. The click handler indexes into
        /// whichever collection was assigned last, so its order must match the image order given to
        /// the carousel.
        /// </summary>
        private ObservableCollection<GameBannerItem> _Itemlist;

        public GamePageBanner()
        {
            m_bus = new MsgBusImpl();
            _Itemlist = new ObservableCollection<GameBannerItem>();
            InitializeComponent();
            DataContext = _vm = LivesVM.Instance;
            Loaded += GamePageBanner_Loaded;

            // This is an assignment, not +=, so the most recently constructed banner replaces any
            // earlier one as the target LivesVM calls.
            LivesVM.Instance.ActUpdateBannerItems = AddBannerItemData;
        }

        private void GamePageBanner_Loaded(object sender, RoutedEventArgs e)
        {
            // If AddBannerItemData has already filled the list before Loaded fires, that pushed
            // list is kept and vBanners is not read.
            if (_Itemlist.Count > 0)
            {
                return;
            }
            _Itemlist = LivesVM.Instance.vBanners;
            UpdateImageList();
        }

        public void AddBannerItemData(ObservableCollection<GameBannerItem> itemList)
        {
            _Itemlist = itemList;
            this.UpdateImageList();
        }

        private void UpdateImageList()
        {
            // URLs go to the carousel in list order, so carousel index i refers to _Itemlist[i].
            var urlList = _Itemlist.Select(t => t.Item.sImage).ToList();
            ThreeImageCarouselControl.AddImageList(urlList);

            // Reporting errors are swallowed, so they cannot affect the carousel update made
            // above.
            try
            {
                for (int i = 0; i < _Itemlist.Count; i++)
                {
                    // Exposure is reported only for indexes 0, 1 and Count-1. Each index is
                    // reported at most once even when these overlap: 5 items report 0, 1 and 4,
                    // and 2 items report 0 and 1.
                    if ((i == 0) || (i == 1) || (i == _Itemlist.Count - 1))
                    {
                        var reportProgresstex = new List<Tuple<string, string>>();
                        reportProgresstex?.Add(new Tuple<string, string>("banner_name", _Itemlist[i].Item.sSubject));
                        reportProgresstex?.Add(new Tuple<string, string>("indexpos", i.ToString()));
                        WelriTo.ReportEventWithPropParam("show/banner", "曝光banner卡片", reportProgresstex, LivesVM.Instance.sGameName, "banner卡片");
                    }
                }
            }
            catch
            {

            }
        }

        private void ThreeImageCarouselControl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The cast assumes the carousel raises ThreeImageCarouselArgs. Any other args type
                // throws, and the outer catch then ends the click silently.
                int index = (e as BelvaTra.UILibrary.UI.ThreeImageCarouselArgs).index;
                if (index < 0 || index > _Itemlist.Count)
                {
                    return;
                }
                var item = _Itemlist[index].Item;

                try
                {
                    var reportProgresstex = new List<Tuple<string, string>>();
                    reportProgresstex?.Add(new Tuple<string, string>("banner_name", item.sSubject));
                    reportProgresstex?.Add(new Tuple<string, string>("indexpos", index.ToString()));
                    WelriTo.ReportEventWithPropParam("click/banner", "点击banner卡片", reportProgresstex, LivesVM.Instance.sGameName, "banner卡片");
                }
                catch
                {

                }

                //最终url
                var bOpenArroundWeb = true;
                // bOpenArroundWeb starts true. An absolute URL goes to the browser unless it is a
                // live-room link. A URL that is not absolute never goes to the browser and is
                // parsed for a room id instead.
                if (Uri.IsWellFormedUriString(item.sUrl, UriKind.Absolute))
                {
                    // A live-room link must contain the host, telmeto=live and &liveuid=
                    // together; missing any one sends it to the browser instead.
                    if (item.sUrl.IndexOf("//m.live.example/") >= 0 && item.sUrl.IndexOf("telmeto=live") >= 0 && item.sUrl.IndexOf("&liveuid=") >= 0)
                    {
                        bOpenArroundWeb = false;
                    }
                }
                else
                {
                    bOpenArroundWeb = false;
                }
                if (bOpenArroundWeb)
                {
                    var RedirectUrl = item.sUrl;
                    // Only absolute http and https URLs reach the shell. Any other URL returns
                    // here, with no open and no report.
                    if (!Uri.TryCreate(RedirectUrl, UriKind.Absolute, out Uri redirectUri)
                        || (redirectUri.Scheme != Uri.UriSchemeHttp && redirectUri.Scheme != Uri.UriSchemeHttps))
                    {
                        return;
                    }
                    // UseShellExecute lets the operating system open the URL with its default
                    // handler.
                    Process.Start(new ProcessStartInfo() { FileName = RedirectUrl, UseShellExecute = true }); //打开url
                    //上报
                    LivesVM vm = LivesVM.Instance;
                    // The audience report is sent only when the last-entered id has a game name in
                    // gameNameDict.
                    if (vm.gameNameDict.ContainsKey(vm._lastEnterId))
                    {
                        WelriTo.ReportEvent("Click/Audience/" + vm.gameNameDict[vm._lastEnterId] + "/Banner/Pic", "");   //点击Banner图上报
                    }
                }
                else
                {
                    //一直提取最后个"="后的数值，即为Pid
                    // The liveuid value up to the next '&' is taken when there is one. With no
                    // "=" in the URL, LastIndexOf gives -1, so lindex is 0 and the whole URL
                    // becomes the segment.
                    var keyIndex = item.sUrl.IndexOf("&liveuid=");
                    var lindex = keyIndex >= 0 ? keyIndex + "&liveuid=".Length : item.sUrl.LastIndexOf("=") + 1;
                    var strlen = item.sUrl.IndexOf('&', lindex);
                    if (strlen < 0) strlen = item.sUrl.Length;
                    // Example: for "...&liveuid=123&x=1", lindex lands on the '1' and strlen on
                    // the following '&', so strSeg is "123".
                    var strSeg = item.sUrl.Substring(lindex, strlen - lindex);
                    if (!string.IsNullOrWhiteSpace(strSeg))
                    {
                        // A segment that is not numeric leaves iPid at 0, and the message is still
                        // posted.
                        long.TryParse(strSeg, out long iPid);

                        var en = new EnterWatch()
                        {
                            bEnter = true,
                            lPid = iPid,
                            BusinessName = "Banner"
                        };
                        // BusinessName marks the room entry as coming from a banner.
                        m_bus?.PostMsg(en);
                    }
                }
            }
            catch (System.Exception)
            {

            }

        }


    }
}
