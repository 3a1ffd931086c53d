/*
 * A WPF control for sending a super-fan gift, paired with a small adapter that hosts one of two
 * browser controls. The gift control uses the view model returned by SendPropViewModel.Instance()
 * as its data context. It keeps four quantity buttons acting as one radio group. On send, it
 * passes the chosen count, the view model's current item, the send button's screen position and
 * the stored picture URL to the view model. SetDataContext resets the selection to the first
 * button and fills the badge-expiry and presenter fields. WebViewAdapter builds only one browser
 * control, and every later call checks the flag and null before touching it.
 */
using Zenterix.MsgBus;
using Zenterix.MsgBus.Model.WatchRoom;
using BelvaTra.Log;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using static Zenterix.MsgBus.CenterInfo;

namespace Zenterix.PropertyView
{
    /// <summary>
    /// 超级粉丝礼物
    /// </summary>
    public partial class SuperFansGiftControl : UserControl
    {
        /// <summary>
        /// 数据实体
        /// </summary>
        ViewModel.SendPropViewModel vm;

        /// <summary>
        /// 礼物图
        /// </summary>
        string giftPicUrl = "";

        /// <summary>
        /// 当前选中按钮的索引
        /// </summary>
        private int nRadioBtnSelectIndex = 0;

        /// <summary>
        /// 不同送礼个数有关的按钮
        /// </summary>
        private int nGiftSelectCount = 1;

        /// <summary>
        /// 数量按钮个数
        /// </summary>
        private int nRadioBtnCount = 4;

        /// <summary>
        /// 存储RadioBtn按钮对象
        /// </summary>
        private readonly Ui.HoverNumItemCtrl[] NumRadioBtnList = new Ui.HoverNumItemCtrl[4];


        public SuperFansGiftControl()
        {
            // The data context is set before InitializeComponent, so bindings created while the
            // XAML loads already see this view model.
            vm = ViewModel.SendPropViewModel.Instance();
            DataContext = vm;
            InitializeComponent();
            UseLayoutRounding = true;

            // The buttons exist only after InitializeComponent. Slot i must be button NumBtn i,
            // because RefreshRadioCheckStatus and listBtn_Checked both map by index.
            NumRadioBtnList[0] = NumBtn0;
            NumRadioBtnList[1] = NumBtn1;
            NumRadioBtnList[2] = NumBtn2;
            NumRadioBtnList[3] = NumBtn3;
        }
        /// <summary>
        /// 设置数据源
        /// </summary>
        public void SetDataContext(ViewModel.UIPorpertyItem item)
        {
            try
            {
                giftPicUrl = item.giftPicUrl;
                // The count and the selected index are set separately by hand. SelectRadioIndex
                // does not change nGiftSelectCount, so both lines are needed to keep button 0 and
                // count 1 matched.
                nGiftSelectCount = 1;
                SelectRadioIndex(0);

                LocalBadgeInfo info = CenterInfo.Instance.WatchRoomInfo.GetLocalBadgeInfo();

                vm.bIsSuperFan = info.bIsSuperFan;
                // lSuperFanExpiredTime is read as seconds after 1970-01-01 UTC, then shifted to
                // local time. For example, 86400 gives 1970-01-02 00:00 UTC before the shift. A
                // value out of DateTime range throws here, and the fields set below then stay as
                // they were.
                var pDateTime = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(info.lSuperFanExpiredTime), TimeZoneInfo.Local);

                vm.sSuperFanExpiredTime = ($"(有效期:{pDateTime.ToString("yyyy/MM/dd")})");

                // Instance here is CenterInfo.Instance, reached through the static using. It is
                // not the view model.
                vm.sAnchorNick = Instance.sRoomPresenterNick;
                vm.sAnchorHeadUrl = Instance.sRoomPresenterAvatar;

            }
            catch (Exception ex)
            {
                // Only the message is logged, so the stack trace does not reach the log.
                Logging.Impl.Exception(ex.Message);
            }
        }

        /// <summary>
        /// 刷新和交友相关状态
        /// </summary>
        public void UpdateJiaoyouStatus()
        {
            try
            {
                chooseAnchor.UpdateJiaoyouStatus();
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message);
            }
        }

        /// <summary>
        /// 是否显示送礼给主播弹窗
        /// </summary>
        public bool IsUserForSendPopup()
        {
            return chooseAnchor.IsUserForSendPopup();
        }


        /// <summary>
        /// 数量按钮选中
        /// </summary>
        private void listBtn_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Ui.HoverNumItemCtrl checkBox = sender as Ui.HoverNumItemCtrl;
                if (checkBox == null)
                {
                    return;
                }

                // The button is found by its XAML name. Index 0 to 3 maps to a count of 1, 10, 66
                // and 520. A name matching none of these changes neither the count nor the
                // selection.
                if (checkBox.Name == "NumBtn0")
                {
                    nGiftSelectCount = 1;
                    // Every button's IsChecked is re-set here, so only this button stays checked.
                    SelectRadioIndex(0);
                }
                else if (checkBox.Name == "NumBtn1")
                {
                    nGiftSelectCount = 10;
                    SelectRadioIndex(1);
                }
                else if (checkBox.Name == "NumBtn2")
                {
                    nGiftSelectCount = 66;
                    SelectRadioIndex(2);
                }
                else if (checkBox.Name == "NumBtn3")
                {
                    nGiftSelectCount = 520;
                    SelectRadioIndex(3);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 设置选中RadioBtn 数量按钮选中
        /// </summary>
        private void SelectRadioIndex(int nIndex)
        {
            try
            {
                // An index outside 0 to 3 is ignored, and the previous selection stays.
                if (nIndex < 0 || nIndex >= nRadioBtnCount)
                {
                    return;
                }

                nRadioBtnSelectIndex = nIndex;

                RefreshRadioCheckStatus();
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message);
            }
        }

        /// <summary>
        /// 刷新选中情况
        /// </summary>
        public void RefreshRadioCheckStatus()
        {
            try
            {
                // nRadioBtnCount is the loop bound and must not exceed the array length of 4.
                // Otherwise ElementAt throws, and the catch only logs it.
                for (int i = 0; i < nRadioBtnCount; i++)
                {
                    if (nRadioBtnSelectIndex == i)
                    {
                        NumRadioBtnList.ElementAt(i).IsChecked = true;
                    }
                    else
                    {
                        NumRadioBtnList.ElementAt(i).IsChecked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message);
            }
        }

        /// <summary>
        /// 送出按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextButton_Click_Send(object sender, RoutedEventArgs e)
        {
            try
            {
                SendGift(nGiftSelectCount);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message);
            }
        }

        /// <summary>
        /// 送礼物
        /// </summary>
        /// <param name="iCount"></param>
        private void SendGift(int iCount)
        {
            try
            {
                // The gift sent is vm.propertyItem, not the item given to SetDataContext. From
                // that item only the picture URL is kept. With no current item, sending does
                // nothing.
                var pprops = vm.propertyItem;
                if (pprops == null)
                {
                    return;
                }

                // This is the send button's top-left corner in screen coordinates. PointToScreen
                // throws when the button is not attached to a visible window, and the catch logs
                // that.
                var pTmpPoint = Send_Btn.PointToScreen(new Point(0, 0));
                vm.SendGift(iCount, pprops, pTmpPoint, giftPicUrl, null);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message);
            }
        }
    }



    /// <summary>
    /// 包装WebView
    /// </summary>
    public class WebViewAdapter
    {
        /// <summary>
        ///  webview
        /// </summary>
        private BelvaTra.WebViewCtrl.WebViewWindow chromeWebView;

        /// <summary>
        /// Null unless the constructor was asked to prefer IE.
        /// </summary>
        private System.Windows.Controls.WebBrowser ieWebView;

        /// <summary>
        /// Chooses which of the two controls every method acts on.
        /// </summary>
        private bool bUseIE;

        public WebViewAdapter(bool bIEPriority)
        {
            try
            {
                // Only the preferred control is created, and the other stays null. If creation
                // throws, bUseIE stays false and chromeWebView stays null, so every later method
                // does nothing.
                if (bIEPriority)
                {
                    ieWebView = new System.Windows.Controls.WebBrowser();
                }
                else
                {
                    chromeWebView = new BelvaTra.WebViewCtrl.WebViewWindow();
                }

                bUseIE = bIEPriority;
            }
            catch
            {
            }
        }
        /// <summary>
        /// 加载WebBrwser控件
        /// </summary>
        public void AddGridParrent(System.Windows.Controls.Grid gdParent)
        {
            try
            {
                if (bUseIE)
                {
                    if (ieWebView != null)
                    {
                        // Adding an element that already has a parent throws. That error, like any
                        // other here, is swallowed without logging.
                        gdParent.Children.Add(ieWebView);
                    }
                }
                else
                {
                    if (chromeWebView != null)
                    {
                        gdParent.Children.Add(chromeWebView);
                    }
                }
            }
            catch
            {
            }
        }

        public void NavigateUrl(string sUrl)
        {
            try
            {
                // A null or empty URL is ignored. For the IE path, a relative or malformed string
                // makes the Uri constructor throw, and that is swallowed too.
                if (string.IsNullOrEmpty(sUrl))
                {
                    return;
                }

                if (bUseIE)
                {
                    if (ieWebView != null)
                    {
                        ieWebView.Navigate(new Uri(sUrl));
                    }
                }
                else
                {
                    if (chromeWebView != null)
                    {
                        // The other control gets the raw string, with no Uri parsing.
                        chromeWebView.Navigate(sUrl, false);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 给前端注入JsObjcet
        /// </summary>
        public void SetJsObjcet(object jsObjcet)
        {
            try
            {
                if (bUseIE)
                {
                    if (ieWebView != null)
                    {
                        // WebBrowser accepts only a COM-visible object here and throws
                        // ArgumentException otherwise. The catch below swallows that, so the page
                        // simply gets no object.
                        ieWebView.ObjectForScripting = jsObjcet;
                    }
                }
                else
                {
                    if (chromeWebView != null)
                    {
                        chromeWebView.ObjectForScripting = jsObjcet;
                    }
                }
            }
            catch
            {
            }
        }
    }
}
