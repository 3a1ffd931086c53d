/*
 * Code-behind for a game details popup whose state all lives in the shared AnchorRecommendVm
 * singleton: closing the popup, showing a QR code on hover, and acting on the download button all
 * read and write flags on that instance. Every user action reports the same click event with
 * identical properties except the "area" value, so analytics can tell close, hover, download, open
 * and reserve apart. An image strip scrolls in fixed 240-unit steps counted by _count, and the
 * scroll handler shows or hides the left and right arrows to match the current offset. Arrow keys
 * are swallowed so only the buttons move the strip.
 */
using Zenterix.ExtraBoxs.Module.AnchorRecommend.ViewModel;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Report;
using BelvaTra.Tools;
using BelvaTra.UI;
using BelvaTra.UI.Controls.Buttons;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.ExtraBoxs.Module.AnchorRecommend
{
    /// <summary>
    /// DetailsPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class DetailsPageControl : UserControl
    {
        /// <summary>
        /// Set true on mouse enter and false on leave. The delayed hover task reads it, so the QR
        /// code appears only if the pointer is still over the button when the delay ends.
        /// </summary>
        private bool _isLeave;

        //正常滑动时计数
        private int _count = 0;

        public DetailsPageControl()
        {
            InitializeComponent();
            // Binding to the singleton means the XAML reads and writes the same view-model state
            // that other code changes, such as ShowDetailsPage and ShowDownLoadQrCode.
            this.DataContext = AnchorRecommendVm.Instance;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            if (AnchorRecommendVm.Instance == null)
            {
                return;
            }
            // Hiding goes through the view-model flag rather than this control's Visibility, and
            // the close event is reported after the flag is cleared.
            AnchorRecommendVm.Instance.ShowDetailsPage = false;
            WelriTo.ReportEventWithPropParam("usr/click/button/gc-gamedetail", "", new List<Tuple<string, string>> {
                new Tuple<string, string>("anchor_uid", AnchorRecommendVm.Instance.CurPid.ToString()),
                new Tuple<string, string>("game_id",AnchorRecommendVm.Instance.CurGameId.ToString()),
                new Tuple<string, string>("room_id", AnchorRecommendVm.Instance.CurRoomId.ToString()),
                new Tuple<string, string>("gameid", AnchorRecommendVm.Instance.CurAdGameId.ToString()),
                new Tuple<string, string>("ch_id", AnchorRecommendVm.Instance.ChannelId.ToString()),
                new Tuple<string, string>("area", "close"),
                new Tuple<string, string>("ext_fromid", "anchor_game"),
                new Tuple<string, string>("gametype", AnchorRecommendVm.Instance.GetGameType().ToString())
            }, "直播间", "游戏详情浮窗");
        }

        private void DownloadQrCode_OnMouseLeave(object sender, RoutedEventArgs e)
        {
            if (AnchorRecommendVm.Instance == null)
            {
                return;
            }
            // Clearing the flag makes a still-pending hover task do nothing when it runs.
            _isLeave = false;
            AnchorRecommendVm.Instance.ShowDownLoadQrCode = false;
        }

        private void DownloadQrCode_OnMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                _isLeave = true;
                // The callback runs after 100 ms and rechecks everything then, because the view
                // model and pointer state may have changed during the delay.
                DelayTaskHelp.Instance.AddTask(100, data =>
                {
                    // ActionType 3 is the reserve path handled in DownloadQrCode_Clicked, so no QR
                    // code is shown for it.
                    if (AnchorRecommendVm.Instance == null || AnchorRecommendVm.Instance.ActionType == 3)
                    {
                        return;
                    }
                    // Only mobile and H5 games get the hover QR code. PC and web games act on
                    // click instead.
                    if (AnchorRecommendVm.Instance.CurGameType == GameType.TypeMobileGame ||
                    AnchorRecommendVm.Instance.CurGameType == GameType.TypeH5Game)
                    {
                        // Example: the pointer enters and leaves within 100 ms, so _isLeave is
                        // false when the task runs, and nothing is shown or reported.
                        if (_isLeave)
                        {
                            AnchorRecommendVm.Instance.ShowDownLoadQrCode = true;
                            WelriTo.ReportEventWithPropParam("usr/click/button/gc-gamedetail", "", new List<Tuple<string, string>> {
                         new Tuple<string, string>("anchor_uid", AnchorRecommendVm.Instance.CurPid.ToString()),
                         new Tuple<string, string>("game_id",AnchorRecommendVm.Instance.CurGameId.ToString()),
                         new Tuple<string, string>("room_id", AnchorRecommendVm.Instance.CurRoomId.ToString()),
                         new Tuple<string, string>("gameid", AnchorRecommendVm.Instance.CurAdGameId.ToString()),
                         new Tuple<string, string>("ch_id", AnchorRecommendVm.Instance.ChannelId.ToString()),
                         new Tuple<string, string>("area", "fixed"),
                         new Tuple<string, string>("ext_fromid", "anchor_game"),
                         new Tuple<string, string>("gametype", AnchorRecommendVm.Instance.GetGameType().ToString())
                            }, "直播间", "游戏详情浮窗");
                        }
                    }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Dispatches on game kind and ActionType. H5 games ignore clicks, ActionType 3 logs in or
        /// reserves, and otherwise a landing URL is required, with PC games reporting
        /// "downloadbutton" and web games "openbutton" before opening it. Mobile games fall through
        /// with no action.
        /// </summary>
        private void DownloadQrCode_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (AnchorRecommendVm.Instance == null)
                {
                    return;
                }
                if (AnchorRecommendVm.Instance.CurGameType == GameType.TypeH5Game)
                {
                    return;
                }
                if (AnchorRecommendVm.Instance.ActionType == 3)
                {
                    // A logged-out user only gets the login prompt. This click does not reserve,
                    // so the user must click again after logging in.
                    if (!FXService.Instance.bLogined)
                    {
                        BelvaTra.Login.LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    }
                    else
                    {
                        // The reserve click is reported before GameReserve runs, so it is recorded
                        // even if the reserve call throws into the empty catch.
                        OrderButtonTrack();
                        AnchorRecommendVm.Instance.GameReserve();
                    }
                }
                else
                {
                    // A missing landing URL is logged and the handler returns before any tracking,
                    // so no download or open event is reported for it.
                    if (string.IsNullOrEmpty(AnchorRecommendVm.Instance.GameAdLandingUrl))
                    {
                        LogUtils.Log("ExtraBoxs.AnchorRecommend", "DownloadQrCode_Clicked error: AnchorRecommendVm.Instance.GameAdLandingUrl=" + AnchorRecommendVm.Instance.GameAdLandingUrl, 2);
                        return;
                    }                   
                    if (AnchorRecommendVm.Instance.CurGameType == GameType.TypePCGame)
                    {
                        DownloadButtonTrack();
                        AnchorRecommendVm.Instance.OpenUrl();
                    }
                    else if (AnchorRecommendVm.Instance.CurGameType == GameType.TypeWebGame)
                    {
                        OpenButtonTrack();
                        AnchorRecommendVm.Instance.OpenUrl();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// DownloadButtonTrack, OpenButtonTrack and OrderButtonTrack build the same property list
        /// from the view model and differ only in "area". Each swallows its own exceptions, so a
        /// tracking failure never stops the action that follows.
        /// </summary>
        private void DownloadButtonTrack()
        {
            try
            {
                WelriTo.ReportEventWithPropParam("usr/click/button/gc-gamedetail", "", new List<Tuple<string, string>> {
                    new Tuple<string, string>("anchor_uid", AnchorRecommendVm.Instance.CurPid.ToString()),
                    new Tuple<string, string>("game_id",AnchorRecommendVm.Instance.CurGameId.ToString()),
                    new Tuple<string, string>("room_id", AnchorRecommendVm.Instance.CurRoomId.ToString()),
                    new Tuple<string, string>("gameid", AnchorRecommendVm.Instance.CurAdGameId.ToString()),
                    new Tuple<string, string>("ch_id", AnchorRecommendVm.Instance.ChannelId.ToString()),
                    new Tuple<string, string>("area", "downloadbutton"),
                    new Tuple<string, string>("ext_fromid", "anchor_game"),
                    new Tuple<string, string>("gametype", AnchorRecommendVm.Instance.GetGameType().ToString())
                }, "直播间", "游戏详情浮窗");
            }
            catch
            { 
            }
        }

        /// <summary>
        /// Reports the web-game open click with area "openbutton".
        /// </summary>
        private void OpenButtonTrack()
        {
            try
            {
                WelriTo.ReportEventWithPropParam("usr/click/button/gc-gamedetail", "", new List<Tuple<string, string>> {
                   new Tuple<string, string>("anchor_uid", AnchorRecommendVm.Instance.CurPid.ToString()),
                    new Tuple<string, string>("game_id",AnchorRecommendVm.Instance.CurGameId.ToString()),
                    new Tuple<string, string>("room_id", AnchorRecommendVm.Instance.CurRoomId.ToString()),
                    new Tuple<string, string>("gameid", AnchorRecommendVm.Instance.CurAdGameId.ToString()),
                    new Tuple<string, string>("ch_id", AnchorRecommendVm.Instance.ChannelId.ToString()),
                    new Tuple<string, string>("area", "openbutton"),
                    new Tuple<string, string>("ext_fromid", "anchor_game"),
                    new Tuple<string, string>("gametype", AnchorRecommendVm.Instance.GetGameType().ToString())
                }, "直播间", "游戏详情浮窗");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports the reserve click with area "orderbutton".
        /// </summary>
        private void OrderButtonTrack()
        {
            try
            {
                WelriTo.ReportEventWithPropParam("usr/click/button/gc-gamedetail", "", new List<Tuple<string, string>> {
                    new Tuple<string, string>("anchor_uid", AnchorRecommendVm.Instance.CurPid.ToString()),
                    new Tuple<string, string>("game_id",AnchorRecommendVm.Instance.CurGameId.ToString()),
                    new Tuple<string, string>("room_id", AnchorRecommendVm.Instance.CurRoomId.ToString()),
                    new Tuple<string, string>("gameid", AnchorRecommendVm.Instance.CurAdGameId.ToString()),
                    new Tuple<string, string>("ch_id", AnchorRecommendVm.Instance.ChannelId.ToString()),
                    new Tuple<string, string>("area", "orderbutton"),
                    new Tuple<string, string>("ext_fromid", "anchor_game"),
                    new Tuple<string, string>("gametype", AnchorRecommendVm.Instance.GetGameType().ToString())
                }, "直播间", "游戏详情浮窗");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resets _count together with both scroll positions, so the next arrow click steps from
        /// offset 0 rather than from a stale count. The null-conditional calls allow this to run
        /// when either viewer is absent.
        /// </summary>
        public void RestoreImageScrollViewer()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                _count = 0;
                ImageScrollViewer?.ScrollToHome();
                TextScrollViewer?.ScrollToHome();
            });
        }

        private void LeftButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Example: _count 2 becomes 1, so the offset moves from 480 to 240.
                _count--;
                ImageScrollViewer.ScrollToHorizontalOffset(240 * (_count));
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        private void RightButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Example: _count 0 becomes 1, so the offset moves to 240.
                _count++;
                ImageScrollViewer.ScrollToHorizontalOffset(240 * (_count));
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        private void ImageScrollViewer_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                // The sum is the right edge of the visible area. Example: with viewport 240 and
                // extent 720, offset 480 gives 720, which is at the end, so only the left arrow
                // shows. Offset 0 gives 240, which is at the start, so only the right arrow shows.
                double scrollPlus = ImageScrollViewer.ViewportWidth + ImageScrollViewer.HorizontalOffset;
                // The end test comes first. Content no wider than the viewport therefore shows the
                // left arrow only, unless the image-count check below hides both.
                if (scrollPlus >= ImageScrollViewer.ExtentWidth)
                {
                    LeftButton.Visibility = Visibility.Visible;
                    RightButton.Visibility = Visibility.Hidden;
                }
                else if (scrollPlus <= ImageScrollViewer.ViewportWidth)
                {
                    LeftButton.Visibility = Visibility.Hidden;
                    RightButton.Visibility = Visibility.Visible;
                }
                else
                {
                    LeftButton.Visibility = Visibility.Visible;
                    RightButton.Visibility = Visibility.Visible;
                }
                // If there is no view model, the position-based visibility set above stays as it
                // is.
                if (AnchorRecommendVm.Instance == null)
                {
                    return;
                }
                // With one image or none there is nothing to page through, so both arrows are
                // hidden regardless of the scroll position.
                if (AnchorRecommendVm.Instance.AdGameInfo.ImageInfo.Count <= 1)
                {
                    LeftButton.Visibility = Visibility.Hidden;
                    RightButton.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        private void Zoom_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Marking arrow keys handled in the preview stage stops the scroll viewer from
                // moving by keyboard. That keeps offset changes to the buttons, which track their
                // position in _count.
                if (e.Key == Key.Right || e.Key == Key.Up || e.Key == Key.Left || e.Key == Key.Down)
                {
                    e.Handled = true;
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }
    }
}
