/*
 * Code-behind for the banner carousel: it binds the shared banner view model, turns pages
 * automatically with a ten-second DispatcherTimer and handles hover, click and visibility events
 * on the banner and its thumbnails. Hovering a thumbnail schedules a delayed switch through
 * DelayTaskHelp, and the timer stops once that switch runs; leaving the thumbnail cancels any
 * pending switch and restarts the timer. The timer is created the first time the banner becomes
 * visible with more than one entry, and it stops when the banner is hidden. Clicks go to
 * GameButtonHandler or GameCenterManager and are reported through the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using BelvaTra.Tools;
using BelvaTra.UI;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.View.GameBanner.Model;
using Zenterix.GameCenter.View.GameBanner.ViewModel;

namespace Zenterix.GameCenter.View.GameBanner
{
    /// <summary>
    /// GameBannerView.xaml 的交互逻辑
    /// </summary>
    public partial class GameBannerView : UserControl
    {
        // 游戏卡片的VM
        private readonly GameBannerVm _gameVm;
        

        // 轮播图的计时器
        private DispatcherTimer _bannerTimer;

        /// <summary>
        /// Id of the pending delayed hover switch; 0 means no task is pending, which is why it is
        /// reset to 0 after each removal.
        /// </summary>
        private ulong _taskId;

        /// <summary>
        /// Every instance binds to the GameBannerVm singleton, so the selection and the banner list
        /// are shared across instances.
        /// </summary>
        public GameBannerView()
        {
            InitializeComponent();
            // 绑定游戏卡片VM
            DataContext = _gameVm = GameBannerVm.Instance;
            
        }
        
        /// <summary>
        /// 初始化banner计时器
        /// </summary>
        private void InitBannerTimer()
        {
            try
            {
                // Only builds the timer and subscribes to it; callers start it. The Tick handler
                // is attached once because this runs only while _bannerTimer is null.
                _bannerTimer = new DispatcherTimer();
                _bannerTimer.Interval = TimeSpan.FromSeconds(10);
                _bannerTimer.Tick += BannerTimer_Tick;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        
        /// <summary>
        /// 轮播图计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BannerTimer_Tick(object sender, EventArgs e)
        {
            // Each tick moves to the next banner without an impression report, wrapping back to
            // the first after the last.
            _gameVm?.BannerPageChangeByTimer();
        }
        
        #region 点击事件处理
        /// <summary>
        /// 鼠标悬停在boder上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Border_OnMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                var fe = (sender as Border);
                var item = fe?.DataContext as GameBannerInfo;
                if (item != null)
                {
                    var info = _gameVm.SelectedBanner;
                    // Hovering the thumbnail that is already selected does nothing, not even the
                    // click report below.
                    if (info != null && item.Index == info.Index) return;
                    
                    // Cancels any earlier pending switch, so sweeping quickly across thumbnails
                    // switches only to the last one hovered.
                    if (_taskId > 0)
                    {
                        DelayTaskHelp.Instance.RemoveTaskId(_taskId);
                        _taskId = 0;
                    }
                    // Schedules the switch after a delay of 80, so a pointer that passes over a
                    // thumbnail and leaves before it fires causes no switch, because the leave
                    // handler removes the task.
                    _taskId = DelayTaskHelp.Instance.AddTask(80, ((data) =>
                    {
                        Helper.InvokeOnUIAsync(() =>
                        {
                            // Stopping the timer keeps the carousel on the hovered banner; the
                            // mouse-leave handler starts it again.
                            _bannerTimer?.Stop();
                            _gameVm.BannerPageChange(item);
                        });
                    }));

                    // The thumbnail click event is reported as soon as the pointer enters, even if
                    // the delayed switch is later cancelled.
                    _gameVm.ClickBannerItem(item);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 鼠标离开boder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Border_OnMouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (_taskId > 0)
                {
                    DelayTaskHelp.Instance.RemoveTaskId(_taskId);
                    _taskId = 0;
                }
                // Restarts only a timer that exists and is stopped; when none has been created,
                // the null-conditional comparison is false and nothing starts.
                if(_bannerTimer?.IsEnabled == false) _bannerTimer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 直接在左上角banner上点击跳转按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BannerGameBtn_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                var info = _gameVm.SelectedBanner;
                // A report is sent only when the handler returns a button name, because
                // ClickBanner drops "button" reports that have an empty name.
                var buttonName = GameButtonHandler.HandleGameButtonClick(info.AppGameInfo, info.MiniGameAdInfo);
                _gameVm.ClickBanner(info, "button", buttonName);

                LogHelper.LogInfo($"BannerGameBtn_Clicked start, 按钮操作：{buttonName}， GameName:{info.GameName}, GameId:{info.GameId}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 左侧的图片区域点击跳转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BannerBorder_OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The Tag must hold a GameBannerInfo; each failed check is logged separately and
                // ends the click.
                if(!(sender is Border border) || border.Tag is null)
                {
                    LogHelper.LogError("border tag is null.");
                    return;
                }
            
                if(string.IsNullOrWhiteSpace(border.Tag.ToString()))
                {
                    LogHelper.LogError("btn tag is empty.");
                    return;
                }

                if(!(border.Tag is GameBannerInfo info))
                {
                    LogHelper.LogError("btn tag is not GameBannerInfo.");
                    return;
                }

                var log = $"BannerBorder_OnMouseUp start, GameName:{info.GameName}, GameId:{info.GameId}, IsActivityPage:{info.IsActivityPage}, AutoClick:{info.AutoClick}";
                // Activity banners open their TelmeTo target through GameCenterManager; game
                // banners go through the game card click flow with their AutoClick flag.
                if (info.IsActivityPage)
                {
                    log += $", TelmeTo:{info.TelmeTo}";
                    GameCenterManager.Instance.PostZalneLin(info.TelmeTo);
                }
                else
                {
                    GameButtonHandler.HandleGameCardClick(info.AppGameInfo, info.MiniGameAdInfo, true, info.AutoClick);
                }
            
                _gameVm.ClickBanner(info, "banner");
                
                LogHelper.LogInfo(log);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 可见性变更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BannerBorder_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is parsed from its text; anything unparsable counts as hidden and stops
                // the timer.
                bool.TryParse(e.NewValue.ToString(), out var isVisible);
                if (isVisible)
                {
                    var info = _gameVm.SelectedBanner;
                    if (info == null) return;

                    // An impression is reported every time the banner becomes visible, before the
                    // timer is considered.
                    _gameVm.ImpressionBanner(info);
                    // With a single banner there is nothing to rotate, so no timer is created or
                    // started.
                    if (_gameVm.GameList.Count > 1)
                    {
                        if (_bannerTimer == null)
                        {
                            InitBannerTimer();
                            _bannerTimer.Start();
                        }
                        else
                        {
                            _bannerTimer.Start();
                        }
                    }
                }
                else
                {
                    _bannerTimer?.Stop();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        
        /// <summary>
        /// 点击边框后，阻止冒泡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Border_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marks the mouse-down as handled so that ancestor handlers of the routed event do not
            // also react to a thumbnail click.
            e.Handled = true;
        }
        #endregion

        /// <summary>
        /// 查看更多
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActivityPageMore_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                var info = _gameVm.SelectedBanner;
                // Uses the selected banner's TelmeTo whatever its type; for game banners it stays
                // at its default empty string.
                GameCenterManager.Instance.PostZalneLin(info.TelmeTo);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Reports an impression for all thumbnails each time this element becomes visible; hiding
        /// it reports nothing.
        /// </summary>
        private void BannerItem_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool.TryParse(e.NewValue.ToString(), out var isVisible);
                if (isVisible)
                {
                    _gameVm.ImpressionBannerItem();
                    
                    System.Diagnostics.Trace.WriteLine("BannerRightItem_IsVisibleChanged");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
    
}
