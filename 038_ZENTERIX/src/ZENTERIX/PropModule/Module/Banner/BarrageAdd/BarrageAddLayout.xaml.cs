/*
 * Shows one barrage entry as a banner that slides in, holds, then slides out and fades, and lets
 * the viewer add to it. The host calls InitItemLayout with a finish callback and its own element,
 * then BeginAnimation. When the entry animation completes, the exit animations are scheduled on
 * the same shared storyboard. When the fade completes, the control hides itself and reports back
 * through the callback. InitItemLayout must succeed before BeginAnimation does anything, and the
 * add button needs a login, is throttled, and forwards the shown text to the view model.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BelvaTra;
using BelvaTra.Tools;
using Zenterix.PropModule.ViewModel;
using BelvaTra.UI.Controls.Buttons;

namespace Zenterix.PropModule.Module.Banner.BarrageAdd
{
    /// <summary>
    /// BarrageAddLayout.xaml 的交互逻辑
    /// </summary>
    public partial class BarrageAddLayout : UserControl
    {
        private ThicknessAnimation _transAnim;
        /// <summary>
        /// Shared storyboard. It stays null until InitItemLayout succeeds, which makes
        /// BeginAnimation return false before then and lets a second InitItemLayout call return
        /// early.
        /// </summary>
        private Storyboard _sBoard;
        /// <summary>
        /// Host callback, invoked with this control and _ChanIndex once the final fade completes.
        /// </summary>
        private Action<UserControl, int> AniFinishedAct;

        private int _ChanIndex = 1;
        /// <summary>
        /// Selects the animation style. 0 slides in from a fixed offset into a centred layout and
        /// fades after the hold. Any other value, including the initial 1, slides in across the
        /// parent's width, left-aligned, then slides out while fading.
        /// </summary>
        private int _iAnimationType = 1;
        /// <summary>
        /// Tick of the last accepted add click; it starts at 0.
        /// </summary>
        private double _lastClickTick;

        #region debug

        [DllImport("Kernel32.dll")]
        public static extern uint GetPrivateProfileInt(string section, string key, int def, string filePath);

        /// <summary>
        /// Reads an integer from the DebugOption section of a profile file and returns defVal when
        /// the key is absent. If the call throws, the error is logged and 0 is returned, not
        /// defVal.
        /// </summary>
        public uint GetDebugValue(string optionName, int defVal = 0)
        {
            try
            {
                return GetPrivateProfileInt("DebugOption", optionName, defVal, @"C:\huyatest1111.test");
            }
            catch (Exception e)
            {
                LogHelper.LogError(string.Format("exception=>{0}", e));
            }

            return 0;
        }
        #endregion
        public BarrageAddLayout()
        {
            InitializeComponent();
            AddInfo.FinishCallback += AddInfo_FinishCallback;
        }

        public UserControl InitItemLayout(Action<UserControl, int> callBack, FrameworkElement parent)
        {
            try
            {
                // A control that already has a storyboard is returned as is, so repeated calls
                // don't stack animations or Completed handlers.
                if (_sBoard != null)
                {
                    return this;
                }

                Model.BarrageAdd.BarrageAddItem model = DataContext as Model.BarrageAdd.BarrageAddItem;
                if (model == null)
                {
                    return null;
                }
                double topValue = 0;
                // Pins the control to the top of the host canvas. Horizontal motion comes from
                // animating BannerGrid's margin.
                Canvas.SetTop(this, topValue);

                AniFinishedAct = callBack;
                _ChanIndex = 0;
                // Built before the storyboard exists, so a failure here leaves _sBoard null.
                _transAnim = CreateTranslateAnimation(parent);
                if (_transAnim == null)
                {
                    return null;
                }
                UpdateUI(model);

                _sBoard = new Storyboard();
                _sBoard.Children.Add(_transAnim);
                return this;
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
            return null;
        }

        public bool BeginAnimation()
        {
            try
            {
                if (_sBoard == null)
                {
                    return false;
                }
                _sBoard.Begin();
                return true;
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
            return false;
        }


        private ThicknessAnimation CreateTranslateAnimation(FrameworkElement framework)
        {
            try
            {
                if (_iAnimationType == 0)
                {
                    this.Main.HorizontalAlignment = HorizontalAlignment.Center;

                    ThicknessAnimation transAnim = new ThicknessAnimation(new Thickness(750, 0, 0, 0), new Thickness(0, 0, 0, 0), new Duration(TimeSpan.FromSeconds(1)), FillBehavior.HoldEnd);
                    transAnim.EasingFunction = null;
                    Storyboard.SetTarget(transAnim, BannerGrid);
                    Storyboard.SetTargetProperty(transAnim, new PropertyPath(Canvas.MarginProperty));
                    transAnim.Completed += TransAnim_Completed;
                    return transAnim;
                }
                else
                {
                    this.Main.HorizontalAlignment = HorizontalAlignment.Left;
                    // Starts one parent width to the right. A parent 1280 wide moves the left
                    // margin from 1280 to 0 over 5 seconds, about 256 per second at a steady rate
                    // since easing is cleared. A parent not yet laid out has ActualWidth 0, so the
                    // banner appears without sliding.
                    ThicknessAnimation transAnim = new ThicknessAnimation(new Thickness(framework.ActualWidth, 0, 0, 0), new Thickness(0, 0, 0, 0), new Duration(TimeSpan.FromSeconds(5)), FillBehavior.HoldEnd);
                    transAnim.EasingFunction = null;
                    Storyboard.SetTarget(transAnim, BannerGrid);
                    Storyboard.SetTargetProperty(transAnim, new PropertyPath(Canvas.MarginProperty));
                    transAnim.Completed += TransAnim_Completed;
                    return transAnim;
                }
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
            return null;
        }

        private void TransAnim_Completed(object sender, EventArgs e)
        {
            try
            {
                // The try/catch covers only the scheduling; exceptions inside the work later
                // queued onto the UI thread are not caught here.
                if (_iAnimationType == 0)
                {
                    DelayTaskHelp.Instance.AddTask(6000, o =>
                    {
                        BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                        {
                            // Stopping ends the held entry slide, and removing it keeps the
                            // restarted storyboard from replaying it alongside the exit
                            // animations.
                            _sBoard.Stop();
                            _sBoard.Children.Remove(_transAnim);
                            DoubleAnimation doubleAnimation = new DoubleAnimation();
                            doubleAnimation.From = 1;
                            doubleAnimation.To = 0;
                            doubleAnimation.Duration = new Duration(TimeSpan.FromSeconds(1));
                            doubleAnimation.Completed += RemoveAnim_Completed;
                            Storyboard.SetTarget(doubleAnimation, BannerGrid);
                            Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(Canvas.OpacityProperty));
                            _sBoard.Children.Add(doubleAnimation);
                            _sBoard.Begin();

                        });
                    }, null);
                }
                else
                {
                    DelayTaskHelp.Instance.AddTask(4500, o =>
                    {
                        BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                        {
                            _sBoard.Stop();
                            _sBoard.Children.Remove(_transAnim);

                            ThicknessAnimation animation = new ThicknessAnimation();
                            animation.From = new Thickness(0, 0, 0, 0);
                            animation.To = new Thickness(-520, 0, 0, 0);
                            animation.Duration = new Duration(TimeSpan.FromSeconds(1));
                            Storyboard.SetTarget(animation, BannerGrid);
                            Storyboard.SetTargetProperty(animation, new PropertyPath(Canvas.MarginProperty));

                            DoubleAnimation doubleAnimation = new DoubleAnimation();
                            doubleAnimation.From = 1;
                            doubleAnimation.To = 0;
                            doubleAnimation.Duration = new Duration(TimeSpan.FromSeconds(2));
                            // Only the fade reports completion. The 1-second slide to -520 ends
                            // first and the 2-second fade ends the sequence, so
                            // RemoveAnim_Completed runs once, a second after the slide stops.
                            doubleAnimation.Completed += RemoveAnim_Completed;
                            Storyboard.SetTarget(doubleAnimation, BannerGrid);
                            Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(Canvas.OpacityProperty));

                            _sBoard.Children.Add(animation);
                            _sBoard.Children.Add(doubleAnimation);
                            _sBoard.Begin();
                        });
                    }, null);
                }
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }

        private void RemoveAnim_Completed(object sender, EventArgs e)
        {
            try
            {
                if (_sBoard != null)
                {
                    // Stopping drops the held margin and opacity values; the control is then
                    // hidden and handed back to the host.
                    _sBoard.Stop();
                }
                Visibility = Visibility.Hidden;
                if (AniFinishedAct != null)
                {
                    AniFinishedAct(this, _ChanIndex);
                }
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }

        private bool ResetBannerStoryBdKeyFrames(ObjectAnimationUsingKeyFrames bkFrames, Model.BarrageAdd.BarrageAddItem model)
        {
            try
            {
                // Only checks its arguments: true when the model, the frames and their collection
                // are all present, otherwise false. The frames themselves are left unchanged.
                if (model == null || bkFrames == null || bkFrames.KeyFrames == null)
                {
                    return false;
                }
                return true;
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
            return false;
        }

        private string _curContents = "";
        private void UpdateUI(Model.BarrageAdd.BarrageAddItem model)
        {
            try
            {
                if (model == null)
                {
                    return;
                }

                // Keeps the displayed text so AddBarrage_Click sends exactly what the banner
                // shows.
                _curContents = content.Text = (model.sContent);
                DefLogo.NetUri = model.sIconUrl;
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }

        private void BannerGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var model = DataContext;
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }

        private void AddBarrage_Click(object sender, RoutedEventArgs e)
        {
            // A logged-out click only opens login against the top window. Nothing is played or
            // sent, and the throttle tick is not updated.
            if (!FXService.Instance.bLogined)
            {
                BelvaTra.Login.LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                return;
            }
            var tick = DelayTaskHelp.GetTickCount64();
            var clickDt = tick - _lastClickTick;
            // Clicks under 1000 ticks after the last accepted one are dropped. With the last at
            // 5000, a click at 5600 gives 600 and is ignored, while 6100 gives 1100 and is
            // accepted and stored. Ignored clicks leave _lastClickTick alone, so steady clicking
            // still gets one through every 1000.
            if (clickDt < 1000)
            {
                return;
            }
            _lastClickTick = tick;
            AddInfo.Visibility = Visibility.Visible;
            AddInfo.Play();
            BarrageEasterEggVM.Instance.SendBarrageAddOne(_curContents);
        }
        private void AddInfo_FinishCallback(object obj)
        {
            AddInfo.Visibility = Visibility.Hidden;
        }
    }
}
