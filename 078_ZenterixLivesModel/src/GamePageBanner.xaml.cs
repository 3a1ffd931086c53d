/*
 * Shows the game page's banner carousel and acts on banner clicks. The shared view model delivers
 * the banner list through the ActUpdateBannerItems callback, and AddBannerItemData passes each
 * item's image to the carousel. A click's carousel index is then looked up in that same list. An
 * absolute web link is opened in the system browser. A mobile live link that names a room, or a
 * string that is not an absolute URI, is parsed for a room uid and switched to inside the app.
 */
using BelvaTra.Dispatcher;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using BelvaTra.UILibrary.UI;
using Zenterix.LivesModel.ViewModel;
using ZENTERIX;
using Zenterix.MsgBus;

namespace Zenterix.LivesModel
{
    /// <summary>
    /// GamePageBanner.xaml 的交互逻辑
    /// </summary>
    public partial class GamePageBanner : UserControl
    {
        /// <summary>
        /// vuew与vm的联系类
        /// </summary>
        static LivesVM _vm;
        /// <summary>
        /// Holds the last list passed to AddBannerItemData; the click handler indexes into it by
        /// carousel position.
        /// </summary>
        private ObservableCollection<GameBannerItem> _Itemlist;

        public GamePageBanner()
        {
            InitializeComponent();
            this.DataContext = _vm = LivesVM.VM;
            // Assignment, not +=, so only the most recently constructed banner receives banner
            // updates.
            LivesVM.VM.ActUpdateBannerItems = AddBannerItemData;

        }

        public void AddBannerItemData(ObservableCollection<GameBannerItem> itemList)
        {
            _Itemlist = itemList;
            var Images = new List<string>();
            // Image order matches list order, which lets a carousel index map straight back to
            // _Itemlist.
            for (var i = 0; i < _Itemlist.Count; i++)
            {
                Images.Add(_Itemlist[i].Item.sImage);
            }
            ThreeImageCarouselControl.AddImageList(Images);
        }

        private void ThreeImageCarouselControl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var Index = (e as ThreeImageCarouselArgs).index;

                if (Index < 0 || Index > _Itemlist.Count) return;

                var BannerItem = _Itemlist[Index].Item;

                bool bDefaultOpen = true;
                // Strings that are not absolute URIs skip the browser path and go to uid parsing
                // below.
                if (Uri.IsWellFormedUriString(BannerItem.sUrl, UriKind.Absolute))
                {
                    if (BannerItem.sUrl.IndexOf(@"//m.live.example/") >= 0)
                    {
                        // Only mobile live links carrying both telmeto=live and &liveuid= switch
                        // rooms in-app instead of opening externally.
                        if (BannerItem.sUrl.IndexOf(@"telmeto=live") >= 0 && BannerItem.sUrl.IndexOf(@"&liveuid=") >= 0)
                        {
                            bDefaultOpen = false;
                        }
                    }
                }
                else
                {
                    bDefaultOpen = false;
                }

                if (bDefaultOpen)
                {
                    string sUrl = BannerItem.sUrl;
                    // Only http and https links are handed to the shell; other absolute schemes
                    // are dropped silently.
                    if (Uri.TryCreate(sUrl, UriKind.Absolute, out Uri bannerUri)
                        && (bannerUri.Scheme == Uri.UriSchemeHttp || bannerUri.Scheme == Uri.UriSchemeHttps))
                    {
                        Process.Start(new ProcessStartInfo()
                        {
                            FileName = sUrl,
                            UseShellExecute = true
                        });
                    }
                }
                else
                {
                    // The uid is the liveuid value up to the next '&' (or the text after the last
                    // '=' when there is no liveuid); for "...&liveuid=123&x=1" this yields "123".
                    var KeyIndex = BannerItem.sUrl.IndexOf(@"&liveuid=");
                    var LastIndex = KeyIndex >= 0 ? KeyIndex + @"&liveuid=".Length : BannerItem.sUrl.LastIndexOf("=") + 1;
                    var ALength = BannerItem.sUrl.IndexOf('&', LastIndex);
                    if (ALength < 0) ALength = BannerItem.sUrl.Length;
                    var AUid = BannerItem.sUrl.Substring(LastIndex, ALength - LastIndex);
                    // long.Parse throws on an empty or non-numeric uid; the outer catch swallows
                    // it, so the click then does nothing.
                    DispatcherProxy.SwitchRoom(true, long.Parse(AUid), "", "", "", 0, "");
                }

            }
            catch (Exception)
            {

            }

        }


    }
}
