/*
 * Code-behind for the treasure-box window, which shares the view-model singleton with the view. It
 * greys the box grid whenever the view model's gray-filter event reports true, and applies the
 * current result once at construction. It divides the items' width evenly among the box cards.
 * Closing unsubscribes, resets the award flags and brings the main window to the foreground.
 */
using System;
using BelvaTra.Log;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using BelvaTra;
using BelvaTra.Shader.Gray;
using BelvaTra.UI;

namespace Zenterix.ExtraBoxs.Module.NewTreasureBox
{
    /// <summary>
    /// 过年的新宝箱
    /// </summary>
    public partial class NewTreasureBoxWnd
    {
        /// <summary>
        /// Kept so that the Closed handler detaches from the same instance it subscribed to.
        /// </summary>
        private NewTreasureBoxVm vm;

        /// <summary>
        /// 宝箱卡片默认宽度
        /// </summary>
        public const Double DefaultCardWidth = 130;

        [DllImport("user32")]
        public static extern Boolean SetForegroundWindow(IntPtr hWnd);

        public NewTreasureBoxWnd()
        {
            InitializeComponent();
            vm = NewTreasureBoxVm.Instance;

            if (vm != null)
            {
                DataContext = vm;
                vm.TreasureBoxActGrayFilter += OnTreasureBoxActGrayFilter;
                // Applies the current state right away, so the grid is correct before any event
                // arrives.
                SetTreasureBoxActGrayFilter(vm.TreasureBoxActGrayFilterResult);
            }

            Closed += NewTreasureBoxWnd_Closed;
        }

        private void NewTreasureBoxWnd_Closed(object sender, EventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    // The singleton outlives this window, so without removing the handler it would
                    // keep the closed window referenced and updated.
                    vm.TreasureBoxActGrayFilter -= OnTreasureBoxActGrayFilter;
                    // Resetting these flags means the next window opens without award details or
                    // one-key award state left over from this one.
                    vm.AwardDetailsVisible = false;
                    vm.AwardVisible = false;
                    vm.IsOneKeyAward = false;
                }
                SetForegroundWindow(new WindowInteropHelper(FXService.Instance.GetMainWnd()).Handle);
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TreasureBox", ex.Message);
            }
        }

        private void OnTreasureBoxActGrayFilter(bool result)
        {
            // BoxGrid may only be changed on the UI thread, so the event's result is applied
            // through the asynchronous UI helper.
            Helper.InvokeOnUIAsync(() => { SetTreasureBoxActGrayFilter(result); });
        }

        private void SetTreasureBoxActGrayFilter(bool result)
        {
            try
            {
                GrayFilter filter = null;
                if (result)
                {
                    filter = new GrayFilter();
                }

                BoxGrid.Effect = filter;
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TreasureBox", ex.Message);
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // DragMove throws unless the left button is down, so it runs only while the press is
            // still active.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 宝箱 控件大小改变监听
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemsControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                Double width = e.NewSize.Width;
                if (width < 1)
                {
                    LogHelper.LogError("itemControl width < 1");
                    return;
                }

                int count = vm.BoxAwardPanelItems.Count;
                if (count < 1)
                {
                    LogHelper.LogError("BoxAwardPanelItems.Count < 1");
                    return;
                }

                // Splits the width evenly, so 520 wide with 4 items gives 130 per card. Zero width
                // or an empty list returns early above and keeps the old width.
                vm.CardWidth = width / count;
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TreasureBox", ex.Message);
            }
        }
    }
}
