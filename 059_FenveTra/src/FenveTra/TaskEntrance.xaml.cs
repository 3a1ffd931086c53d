/*
 * Provides the top-navigation welfare button. It binds to the shared WelfareVm and opens a task
 * popup under itself. A click refreshes the welfare-center data at most about once per second. It
 * then opens a popup that is created on first use, and reports a click event. Each time the grid
 * becomes visible, an exposure event is reported. The view model's HideTaskPopup event closes the
 * popup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Report;
using BelvaTra.UI.Controls.Buttons;
using FenveTra.ViewModel;

namespace FenveTra
{
    /// <summary>
    /// TaskEntrance.xaml 的交互逻辑
    /// </summary>
    public partial class TaskEntrance : UserControl
    {
        private TaskPopup _taskPopup;
        private readonly WelfareVm _welfareVm;
        /// <summary>
        /// Records when the welfare-center data was last refreshed, not every click.
        /// </summary>
        private DateTime _lastClickTime;
        public TaskEntrance()
        {
            // MinValue makes the first click always pass the one-second check.
            _lastClickTime = DateTime.MinValue;
            InitializeComponent();
            DataContext = _welfareVm = WelfareVm.Instance;
            // The handler stays attached to the singleton view model, which keeps this control
            // alive for as long as the view model is.
            _welfareVm.HideTaskPopup += HideTaskPopup;
        }

        private void HideTaskPopup()
        {
            if (_taskPopup != null)
            {
                _taskPopup.IsOpen = false;
            }
        }

        private void TaskCenterBtn_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                var tmpNow = DateTime.Now;
                var deltaTimeSpan = tmpNow - _lastClickTime;
                // Covers the system clock moving backwards. For example, last = 10:00:05 and now =
                // 10:00:02 gives a delta of -3 s, which the next check would reject. This branch
                // refreshes and resets the time instead.
                if (tmpNow < _lastClickTime)
                {
                    _welfareVm.GetWelfareCenter();
                    _lastClickTime = tmpNow;
                }

                // For example, last = 10:00:00.4 and now = 10:00:01.2 gives 0.8 s, so no refresh
                // happens. The popup still opens and the click is still reported.
                if (deltaTimeSpan.TotalSeconds >= 1d)
                {
                    _welfareVm.GetWelfareCenter();
                    _lastClickTime = tmpNow;
                }

                // The popup is built once and reused. It is placed 132 px to the left of the
                // button's bottom edge and 6 px below it.
                if (_taskPopup == null)
                {
                    _taskPopup = new TaskPopup
                    {
                        PlacementTarget = TaskCenterBtn,
                        HorizontalOffset = -132,
                        VerticalOffset = 6,
                        Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom
                    };
                }
                _taskPopup.OpenEx();

                // tips_type reports 1 while the red-dot indicator is set and 0 otherwise.
                int redPointCount = _welfareVm.IsRedPoint ? 1 : 0;
                var param = new System.Collections.Generic.List<Tuple<string, string>> {
                    new Tuple<string, string>("navi_name", "福利中心"),
                    new Tuple<string, string>("tips_type", redPointCount.ToString()) };
                WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航", param, "通用页面", "顶部导航");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void MainGrid_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool whose text is "True" or "False". A failed parse leaves
                // isVisible false, so nothing is reported.
                bool.TryParse(e.NewValue.ToString(), out var isVisible);
                if (isVisible)
                {
                    int redPointCount = _welfareVm.IsRedPoint ? 1 : 0;
                    var param = new System.Collections.Generic.List<Tuple<string, string>> {
                        new Tuple<string, string>("navi_name", "福利中心"),
                        new Tuple<string, string>("tips_type", redPointCount.ToString()) };
                    WelriTo.ReportEventWithPropParam("show/topnavi", "曝光顶部导航", param, "通用页面", "顶部导航");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
