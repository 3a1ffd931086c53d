/*
 * Provides the toolbar over the video, which opens and closes a recommended-video list or a
 * subscribed-video list and offers report, share and subscribe actions. The list shown is set by
 * one integer on the shared RecommendVM instance: each toggle button either resets it to collapsed
 * or fetches data and then switches to its own list, and leaving the bar collapses it. Hiding the
 * toolbar is deferred while either list view is visible: the request sets _bShouldHideToolbar, and
 * the views' visibility handlers finish the hide once the open list goes invisible. A later show
 * request clears the flag.
 */
using Zenterix.LiveInfoContainer.Ui;
using Zenterix.LiveInfoContainer.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Zenterix.LiveInfoContainer
{
    /// <summary>
    /// Interaction logic for VideoToolBar.xaml
    /// </summary>
    public partial class VideoToolBar : UserControl
    {
        /// <summary>
        /// Cast to int and compared with RecommendVM.nVideoListVisibleType, so the values 0, 1 and
        /// 2 must match what the view model and bindings expect.
        /// </summary>
        internal enum VideoListType
        {
            Collasped = 0,
            RecommendVideoList,
            SubscribeVideoList
        }


        public VideoToolBar()
        {
            InitializeComponent();
            // The whole toolbar binds to the shared RecommendVM instance, and only the subscribe
            // button is rebound to SubscribeVM.
            this.DataContext = RecommendVM.Instance();
            btnSubscribe.DataContext = SubscribeVM.Instance();
            // The share button is built here and rebuilt each time ShareControl becomes visible
            // again (see ShareControl_OnIsVisibleChanged).
            LiveInfoImpl.CreateShareBtn(ShareControl);
        }

        
        /// <summary>
        /// Set when a hide is requested while a list view is open, and cleared only by a show
        /// request. RecView and SubView read it to finish the hide later.
        /// </summary>
        bool _bShouldHideToolbar = false;
        internal void OnVideoToolVisibleChanged(bool bVisible)
        {
            if(bVisible == true)
            {
                _bShouldHideToolbar = false;
                if (this.Visibility != Visibility.Visible)
                {
                    this.Visibility = Visibility.Visible;
                }
            }
            else
            {
                // The checks run through the dispatcher, so the list views' Visibility is read on
                // the UI thread even when the call arrives from another thread.
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (this.SubView.Visibility == Visibility.Visible || this.RecView.Visibility == Visibility.Visible)
                    {
                        _bShouldHideToolbar = true;
                    }
                    else
                    {
                        // A collapsed toolbar stays collapsed. Otherwise it becomes Hidden, which
                        // keeps its layout space.
                        if(this.Visibility != Visibility.Collapsed)
                        {
                            this.Visibility = System.Windows.Visibility.Hidden;
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Clicking again while the recommended list is open closes it. Otherwise the data request
        /// is issued before the list type is switched to the recommended list, which also replaces
        /// a subscribed list that is open.
        /// </summary>
        private void OnClickLives(object sender, RoutedEventArgs e)
        {
            try
            { 
                if (RecommendVM.Instance().nVideoListVisibleType == (int)VideoListType.RecommendVideoList)
                {
                    RecommendVM.Instance().nVideoListVisibleType = (int)VideoListType.Collasped;
                }
                else 
                {
                    RecommendVM.Instance().ReqRecommend();
                    RecommendVM.Instance().nVideoListVisibleType = (int)VideoListType.RecommendVideoList;
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Mirrors OnClickLives for the subscribed list; the argument 3 is passed through
        /// unchanged.
        /// </summary>
        private void OnClickSubscribeList(object sender, RoutedEventArgs e)
        {
            try
            {
                if (RecommendVM.Instance().nVideoListVisibleType == (int)VideoListType.SubscribeVideoList)
                {
                    RecommendVM.Instance().nVideoListVisibleType = (int)VideoListType.Collasped;
                }
                else
                {
                    RecommendVM.Instance().ReqSubscribeVideoList(3);
                    RecommendVM.Instance().nVideoListVisibleType = (int)VideoListType.SubscribeVideoList;
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Moving the pointer off the bar collapses whichever list is open.
        /// </summary>
        private void OnVideoBarLeave(object sender, MouseEventArgs e)
        {
            try
            { 
                RecommendVM.Instance().nVideoListVisibleType = (int)VideoListType.Collasped;
            }
            catch
            { }
        }

        private void reportBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A user who is not logged in gets a login-window request instead of the report
                // window, and the handler stops there.
                if (global::MsgBus.CenterInfo.Instance().bLogined == false)
                {
                    MessageBus.CmdLogin.ReqLoginWnd req = new MessageBus.CmdLogin.ReqLoginWnd();
                    MessageBus.CommImpl.Impl.PostMessage(req);
                    return;
                }

                var mWnd = LiveInfoImpl.NewReportWnd();
                mWnd.ShowReportWnd();
            }
            catch (Exception ex)
            {
            }
        }

        private void ShareControl_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue == true)
                {
                    LiveInfoImpl.CreateShareBtn(ShareControl);
                }
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Acts only when a hide was deferred; the flag stays set afterwards, so later visibility
        /// changes can hide the toolbar again until a show request clears it.
        /// </summary>
        private void RecView_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!_bShouldHideToolbar)
            {
                return;
            }
            try
            {
                if ((bool)e.NewValue == false)
                {
                    this.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            { }
        }

        private void SubView_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!_bShouldHideToolbar)
            {
                return;
            }
            try
            {
                if ((bool)e.NewValue == false)
                {
                    this.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Posts only an analytics click event. The Subscribe key is chosen while bSubscribe is
        /// false and the Unsubscribe key while it is true, based on the state before the click.
        /// </summary>
        private void BtnSubscribe_Click(object sender, RoutedEventArgs e)
        {
            if (!SubscribeVM.Instance().bSubscribe)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdReport.ClickEvent()
                {
                    sEventKey = "Audience/LiveRoom/Fullscreen/Subscribe"
                });
            }
            else
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdReport.ClickEvent()
                {
                    sEventKey = "Audience/LiveRoom/Fullscreen/Unsubscribe"
                });
            }
        }
    }
}
