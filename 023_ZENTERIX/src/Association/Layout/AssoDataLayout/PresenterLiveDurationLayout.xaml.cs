/*
 * Shows a presenter's live-stream duration as a line chart over a period chosen in a combo box. On
 * the first Loaded, the chart gets its axis titles, line label, colours and data tooltip, and then
 * handlers are attached. The view model's duration event pushes X labels and Y values into the
 * chart, and a data-statistics refresh with the presenter-info option requests the data again.
 * RefreshChartData maps the combo index to a day-range code, updates the caption and asks the view
 * model for data for PDetailUid; the chart is filled later by the event, not by a return value.
 */
using System;
using System.Collections.Generic;
using Zenterix.Association.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.Association.Layout.AssoDataLayout
{
    /// <summary>
    /// PresenterLiveDurationLayout.xaml 的交互逻辑
    /// </summary>
    public partial class PresenterLiveDurationLayout : UserControl
    {
        /// <summary>
        /// Guards the one-time chart setup and handler subscription in UserControl_Loaded, because
        /// Loaded can fire more than once.
        /// </summary>
        bool IsInit = false;
        public PresenterLiveDurationLayout()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }

        /// <summary>
        /// 窗口初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!IsInit)
                {
                    //初始化图表
                    liveChart.SetChartTitle("日期", "开播时长（秒）");
                    liveChart.SetLineText("开播时长");
                    // Three colours: one opaque RGB value and two copies of a second RGB value
                    // with alpha 0 and alpha 76.
                    liveChart.SetChartColor(
                        System.Windows.Media.Color.FromRgb(154, 126, 250),
                        System.Windows.Media.Color.FromArgb(0, 122, 111, 236),
                        System.Windows.Media.Color.FromArgb(76, 122, 111, 236)
                        );
                    liveChart.SetDataToolTipCtrl(new CustomDataTip3());
                    //窗口初始化
                    InitAction();
                    IsInit = true;
                }
            }
            catch (Exception)
            { }
        }

        private void InitAction()
        {
            try
            {
                AssociationViewModel vm = this.DataContext as AssociationViewModel;
                if (vm != null)
                {
                    // Receives chart data from the view model and passes the X label list and Y
                    // value list straight to the chart.
                    vm.AssoDataPLiveDuartionEvent += (List<string> vDataX, List<double> vDataY) =>
                    {
                        //图表赋值
                        liveChart.SetChartData(vDataX, vDataY);
                    };

                    vm.RefreshEvent += (AssociationViewModel.AssoLayoutState nav) =>
                    {
                        try
                        {
                            if (nav == AssociationViewModel.AssoLayoutState.ASSO_DATASTATISTIC)
                            {
                                if (vm.AssoDataOption == AssociationViewModel.AssoDataLayoutOption.ASSO_DATA_PRESENTERINFO)
                                {
                                   RefreshChartData();
                                }
                            }
                        }
                        catch (Exception)
                        { }
                    };
                }
            }
            catch (Exception)
            { }

        }

        /// <summary>
        /// 时长下拉框按钮触摸事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboxEdit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                LiveDurationCbx.IsDropDownOpen = !LiveDurationCbx.IsDropDownOpen;
            }
            catch (Exception)
            { }
        }

        private void LiveDurationCbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Marks the routed SelectionChanged event as handled so it stops bubbling. The
                // name check ignores the event when its sender is any other ComboBox.
                e.Handled = true;
                ComboBox curCombobox = (ComboBox)sender;
                if (curCombobox.Name != "LiveDurationCbx")
                {
                    return;
                }

                RefreshChartData();
            }
            catch (Exception)
            { }

        }

        private void RefreshChartData()
        {
            try
            {
                // Returns without requesting anything while the named combo box field is still
                // null.
                if (LiveDurationCbx == null)
                {
                    return;
                }

                // Indexes 0 to 3 map to seven days, thirty days, this month and last month, each
                // with its caption. Any other index, such as -1 with nothing selected, keeps seven
                // days and leaves the caption unchanged.
                int nDay = (int)AssociationViewModel.DayType.DAY_SEVEN;
                int nIndex = LiveDurationCbx.SelectedIndex;
                if (nIndex == 0)
                {
                    nDay = (int)AssociationViewModel.DayType.DAY_SEVEN;
                    DurationTB.Text = "7天累计";
                }
                else if (nIndex == 1)
                {
                    nDay = (int)AssociationViewModel.DayType.DAY_THIRTY;
                    DurationTB.Text = "30天累计";
                }
                else if (nIndex == 2)
                {
                    nDay = (int)AssociationViewModel.DayType.DAY_THISMONTH;
                    DurationTB.Text = "本月累计";
                }
                else if (nIndex == 3)
                {
                    nDay = (int)AssociationViewModel.DayType.DAY_LASTMONTH;
                    DurationTB.Text = "上月累计";
                }

                long lPresenterId = AssociationViewModel.VM.PDetailUid;
                // No request is sent until a presenter id above zero is set; the result arrives
                // through AssoDataPLiveDuartionEvent.
                if (lPresenterId > 0)
                {
                   AssociationViewModel.VM.ReqPresenterLiveDurationChartData(lPresenterId, nDay);
                }
            }
            catch (Exception)
            { }
        }
    }
}
