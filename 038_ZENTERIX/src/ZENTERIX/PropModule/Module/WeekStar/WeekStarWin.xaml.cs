/*
 * A draggable window over the shared WeekStarsViewModel singleton, with two hover popups: award
 * and rules. Entering a button makes its popup visible on the view model and starts a 500 ms
 * timer. Each tick reads two hover flags, one for the button and one for the popup, and hides the
 * popup and stops the timer only once both are false. The mouse handlers set the flags on the UI
 * thread, while the timer's Elapsed runs on a thread-pool thread because no SynchronizingObject is
 * set. Most handlers swallow exceptions.
 */
using BelvaTra.UI.Controls.Buttons;
using Zenterix.PropModule.ViewModel.WeekStar;
using System;
using System.Timers;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.PropModule.Module.WeekStar
{
    /// <summary>
    /// WeekStarWin.xaml 的交互逻辑
    /// </summary>
    public partial class WeekStarWin : Window
    {
        #region bind variable
        /// <summary>
        /// The same singleton instance is used by WeekstarBest and WeekstarGameRank, so popup flags
        /// and rank data are shared across these views.
        /// </summary>
        private WeekStarsViewModel vm;
        /// <summary>
        /// AutoReset is left at its default of true, so the timer keeps ticking every 500 ms until
        /// a tick finds the pointer gone and calls Stop.
        /// </summary>
        Timer _awardDelayTimer = new Timer(500);
        Timer _rulesDelayTimer = new Timer(500);
        #endregion

        #region window operation
        public WeekStarWin()
        {
            // DataContext is assigned before InitializeComponent, so XAML bindings resolve against
            // the view model as soon as they are created.
            vm = WeekStarsViewModel.Instance;
            DataContext = vm;
            InitializeComponent();
            this.SnapsToDevicePixels = true;
            // Only subscribes the handlers; the timers are started from the button MouseEnter
            // handlers.
            _awardDelayTimer.Elapsed += AwardDelayTimer_Elapsed;
            _rulesDelayTimer.Elapsed += RulesDelayTimer_Elapsed;
            this.UseLayoutRounding = true;
        }
        #endregion

        #region function
        /// <summary>
        /// A popup stays open while either its button flag or its popup flag is true.
        /// </summary>
        bool bAwardBtnHover = false;
        bool bAwardPopHover = false;
        bool bRulesBtnHover = false;
        bool bRulesPopHover = false;


        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            {
                try
                {
                    // DragMove throws InvalidOperationException unless the left button is down;
                    // the pressed check and the empty catch keep that from escaping.
                    if (e.ButtonState == MouseButtonState.Pressed)
                    {
                        DragMove();
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Example: the pointer enters the award button at 0 ms and the timer starts. It leaves the
        /// button at 200 ms and enters the popup at 300 ms, so the 500 ms tick sees the popup flag
        /// set. The pointer leaves the popup at 1200 ms, and the tick at 1500 ms hides the popup.
        /// Closing therefore lags by up to 500 ms.
        /// </summary>
        private void AwardDelayTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // If the pointer is between the button and the popup when a tick fires, both flags
                // are false and the popup hides.
                if (false == bAwardBtnHover && false == bAwardPopHover)
                {
                    _awardDelayTimer.Stop();
                    if (null != vm)
                    {
                        vm.bAwardPopVisible = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void RulesDelayTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (false == bRulesBtnHover && false == bRulesPopHover)
                {
                    _rulesDelayTimer.Stop();
                    if (null != vm)
                    {
                        vm.bRulesPopVisible = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The popup is shown at once. The Enabled check keeps a running timer from being
        /// restarted, so repeated entries do not push back its next tick.
        /// </summary>
        private void AwardButton_MouseEnter(object sender, MouseEventArgs e)
        {
            bAwardBtnHover = true;
            if (null != vm)
            {
                vm.bAwardPopVisible = true;
            }

            if (false == _awardDelayTimer.Enabled)
            {
                _awardDelayTimer.Start();
            }
        }

        /// <summary>
        /// Only clears the flag; the hide is left to the next timer tick.
        /// </summary>
        private void AwardButton_MouseLeave(object sender, MouseEventArgs e)
        {
            bAwardBtnHover = false;
        }

        private void AwardPop_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                bAwardPopHover = true;
            }
            catch (Exception ex)
            {
            }
        }

        private void AwardPop_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                bAwardPopHover = false;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Same show-then-poll scheme as the award button, using the rules flags and timer.
        /// </summary>
        private void RuleButton_MouseEnter(object sender, MouseEventArgs e)
        {

            bRulesBtnHover = true;
            if (null != vm)
            {
                vm.bRulesPopVisible = true;
            }
            if (false == _rulesDelayTimer.Enabled)
            {
                _rulesDelayTimer.Start();
            }
        }

        private void RuleButton_MouseLeave(object sender, MouseEventArgs e)
        {
            bRulesBtnHover = false;
        }

        private void weekStarRulePop_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                bRulesPopHover = true;
            }
            catch (Exception ex)
            {
            }
        }

        private void weekStarRulePop_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                bRulesPopHover = false;
            }
            catch (Exception ex)
            {
            }
        }
        #endregion
    }
}
