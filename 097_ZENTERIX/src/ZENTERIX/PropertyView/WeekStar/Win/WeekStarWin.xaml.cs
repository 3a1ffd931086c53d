/*
 * Draggable week-star window bound to the shared view model, with a close button and two hover
 * popups for awards and rules. Each popup has its own pair of hover flags and its own 500 ms
 * repeating timer. Entering the button sets its flag, shows the popup and starts the timer if
 * idle; each tick hides the popup and stops the timer once neither the button nor the popup is
 * hovered. The leave handlers only clear flags, so hiding always waits for a tick.
 */
using BelvaTra.UILibrary.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Zenterix.PropertyView.WeekStar.Win
{
    public partial class WeekStarWin : Window
    {
        private bool bAwardBtnHover = false;//奖励按钮是否是鼠标悬浮
        private bool bAwardPopHover = false;//奖励弹出框是否是鼠标悬浮
        private bool bRulesBtnHover = false;//规则按钮是否是鼠标悬浮
        private bool bRulesPopHover = false;//规则弹出框是否是鼠标悬浮

        /// <summary>
        /// Both timers use a 500 ms interval, so a popup disappears within half a second after the
        /// pointer has left both its button and the popup.
        /// </summary>
        System.Timers.Timer _awardDelayTimer = new System.Timers.Timer(500);
        System.Timers.Timer _rulesDelayTimer = new System.Timers.Timer(500);
        
        WeekStarsViewModel vm = null;

        public WeekStarWin()
        {
            vm = WeekStarsViewModel.Instance();
            DataContext = vm;
            this.InitializeComponent();
            this.SnapsToDevicePixels = true;

            _awardDelayTimer.Elapsed += new System.Timers.ElapsedEventHandler(AwardDelayTimer_Elapsed);
            _rulesDelayTimer.Elapsed += new System.Timers.ElapsedEventHandler(RulesDelayTimer_Elapsed);
            UseLayoutRounding = true;
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // 拖动窗体
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch
            {

            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void AwardDelayTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Hides the award popup only when neither the button nor the popup is under the
                // pointer. Otherwise the timer keeps ticking and checks again.
                if (!bAwardBtnHover && !bAwardPopHover)
                {
                    _awardDelayTimer.Stop();
                    if (vm != null)
                    {
                        vm.bAwardPopVisible = false;
                    }
                }
            }
            catch
            {

            }
        }

        private void RulesDelayTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // The same rule applies to the rules popup, with its own flags and timer, so the
                // two popups close independently.
                if (!bRulesBtnHover && !bRulesPopHover)
                {
                    _rulesDelayTimer.Stop();
                    if (vm != null)
                    {
                        vm.bRulesPopVisible = false;
                    }
                }
            }
            catch
            {

            }
        }

        private void AwardButton_MouseEnter(object sender, MouseEventArgs e)
        {
            bAwardBtnHover = true;
            if (vm != null)
            {
                vm.bAwardPopVisible = true;
            }
            // Starts the timer only when it is idle. Once running, it keeps ticking until a tick
            // finds both award flags clear.
            if (!_awardDelayTimer.Enabled)
            {
                _awardDelayTimer.Start();
            }
        }

        private void AwardButton_MouseLeave(object sender, MouseEventArgs e)
        {
            // Only clears the flag. The popup stays open until the next tick sees both award flags
            // clear.
            bAwardBtnHover = false;
        }

        private void AwardPop_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                bAwardPopHover = true;
            }
            catch
            {

            }
        }

        private void AwardPop_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                bAwardPopHover = false;
            }
            catch
            {

            }
        }

        private void RuleButton_MouseEnter(object sender, MouseEventArgs e)
        {
            bRulesBtnHover = true;
            if (vm != null)
            {
                vm.bRulesPopVisible = true;
            }
            if (!_rulesDelayTimer.Enabled)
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
            catch
            {

            }
        }

        private void weekStarRulePop_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                bRulesPopHover = false;
            }
            catch
            {

            }
        }
    }
}
