/*
 * Draws a two-line chart of a presenter's peak and average heat values over a period chosen in a
 * combo box. On the first Loaded it sets the axis titles, the two series with their colours and
 * gradient fills, and a tooltip control. It then subscribes to the view model, either at once or
 * when a view-model DataContext arrives. The view model's PCU event feeds the chart. A
 * presenter-info refresh or a combo selection change maps the selected index to a period code and
 * requests new chart data for the uid held by the static view model.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Zenterix.Association.Ui;
using Zenterix.Association.Model;
using Zenterix.Association.ViewModel;

namespace Zenterix.Association.Layout.AssoDataLayout
{
    /// <summary>
    /// PresenterLivePcuLayout.xaml 的交互逻辑
    /// </summary>
    public partial class PresenterLivePcuLayout : UserControl
    {
        /// <summary>
        /// Keeps the chart setup and subscription from running again on later Loaded events.
        /// </summary>
        private bool IsInit = false;

        public PresenterLivePcuLayout()
        {
            this.InitializeComponent();
            this.UseLayoutRounding = true;
        }

        #region UI Events

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!this.IsInit)
                {
                    liveChart.SetChartTitle("日期", "热度值");
                    List<ChartLineSerieInfo> lstSerieInfo = new List<ChartLineSerieInfo>();
                    //1
                    ChartLineSerieInfo info1 = new ChartLineSerieInfo();
                    // InitAction labels its ChartLineData with these same two names, so renaming a
                    // series means changing both places.
                    info1.LineName = "峰值热度";
                    info1.LineColor = Color.FromRgb(255, 136, 0);
                    info1.LinearFill = new LinearGradientBrush();
                    // Bottom-centre to top-centre makes the fill vertical. The stop at offset 0
                    // has alpha 0, so it is fully transparent at the bottom. The stop at offset 1
                    // has alpha 76, about 30% opaque (76/255), at the top.
                    info1.LinearFill.StartPoint = new Point(0.5, 1);
                    info1.LinearFill.EndPoint = new Point(0.5, 0);
                    info1.LinearFill.GradientStops.Add(new GradientStop(Color.FromArgb(0, 255, 170, 0), 0.0));
                    info1.LinearFill.GradientStops.Add(new GradientStop(Color.FromArgb(76, 255, 170, 0), 1.0));
                    lstSerieInfo.Add(info1);
                    //2
                    ChartLineSerieInfo info2 = new ChartLineSerieInfo();
                    info2.LineName = "平均热度";
                    info2.LineColor = Color.FromRgb(154, 126, 250);
                    info2.LinearFill = new LinearGradientBrush();
                    info2.LinearFill.StartPoint = new Point(0.5, 1);
                    info2.LinearFill.EndPoint = new Point(0.5, 0);
                    info2.LinearFill.GradientStops.Add(new GradientStop(Color.FromArgb(0, 122, 111, 236), 0.0));
                    info2.LinearFill.GradientStops.Add(new GradientStop(Color.FromArgb(76, 122, 111, 236), 1.0));
                    lstSerieInfo.Add(info2);
                    liveChart.SetLinesInfo(lstSerieInfo);
                    liveChart.SetDataToolTipCtrl(new CustomDataTip2());
                    // If the DataContext is not yet a view model, subscription waits for
                    // DataContextChanged. IsInit is still set below, so the chart setup is not
                    // repeated.
                    if (this.DataContext is AssociationViewModel)
                        this.InitAction();
                    else
                        this.DataContextChanged += this.PresenterLivePcuLayout_DataContextChanged;
                    this.IsInit = true;
                }
            }
            catch (Exception) { }
        }

        #endregion

        #region Private Methods

        private void PresenterLivePcuLayout_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is AssociationViewModel)
            {
                // The handler is detached before subscribing, so a later DataContext change cannot
                // attach the view-model handlers a second time.
                this.DataContextChanged -= this.PresenterLivePcuLayout_DataContextChanged;
                this.InitAction();
            }
        }

        private void InitAction()
        {
            try
            {
                AssociationViewModel vm = this.DataContext as AssociationViewModel;
                if (vm != null)
                {
                    // The event passes X values, then average Y values, then peak Y values. The
                    // average line is added first here, while the series in Loaded list the peak
                    // first.
                    vm.AssoDataPLivePcuEvent += (vDataX, vAvgDataY, vMaxDataY) =>
                    {
                        List<ChartLineData> lstValues = new List<ChartLineData>();
                        ChartLineData line = new ChartLineData();
                        line.LineName = "平均热度";
                        line.YData = vAvgDataY;
                        lstValues.Add(line);
                        line = new ChartLineData();
                        line.LineName = "峰值热度";
                        line.YData = vMaxDataY;
                        lstValues.Add(line);                        
                        this.liveChart.SetMultipleLinesData(vDataX, lstValues);
                    };
                    // Only a refresh of the data-statistics layout with the presenter-info option
                    // reloads the chart, using the period currently selected in the combo box.
                    vm.RefreshEvent += (nav) =>
                    {
                        try
                        {
                            if (nav == AssociationViewModel.AssoLayoutState.ASSO_DATASTATISTIC
                            && vm.AssoDataOption == AssociationViewModel.AssoDataLayoutOption.ASSO_DATA_PRESENTERINFO)
                            {
                                RefreshChartData();
                            }
                        }
                        catch (Exception) { }
                    };
                }
            }
            catch (Exception) { }
        }
        private void ComboxEdit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Toggles the drop-down, so a second click closes it.
                LivePCUCbx.IsDropDownOpen = !LivePCUCbx.IsDropDownOpen;
            }
            catch (Exception) { }
        }

        private void LivePCUCbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ComboBox color = sender as ComboBox;
                // Marking the event handled stops it from bubbling further up. Only a sender named
                // LivePCUCbx triggers a reload.
                e.Handled = true;
                if (color.Name != "LivePCUCbx")
                    return;
                this.RefreshChartData();
            }
            catch (Exception) { }
        }

        private void RefreshChartData()
        {
            try
            {
                // Returns early if the combo box field is not assigned yet.
                if (this.LivePCUCbx == null) return;
                // type2 is the period code sent with the request. Selected indices 0 to 3 become
                // codes 1 to 4 and set matching label texts; for example, index 2 gives code 3
                // with the current-month labels. Any other index, including -1 for no selection,
                // keeps code 1 and leaves the labels unchanged.
                int type2 = 1;//7天平均
                int type = this.LivePCUCbx.SelectedIndex;
                if (type == 0)
                {
                    this.AvgTimeTb.Text = "7天平均";
                    this.MaxTimeTb.Text = "7天最高";
                }
                else if (type == 1)
                {
                    type2 = 2;
                    this.AvgTimeTb.Text = "30天平均";
                    this.MaxTimeTb.Text = "30天最高";
                }
                else if (type == 2)
                {
                    type2 = 3;
                    this.AvgTimeTb.Text = "本月平均";
                    this.MaxTimeTb.Text = "本月最高";
                }
                else if (type == 3)
                {
                    type2 = 4;
                    this.AvgTimeTb.Text = "上月平均";
                    this.MaxTimeTb.Text = "上月最高";
                }
                // The labels are already updated by this point; a uid of zero or below skips only
                // the request.
                long PUid = AssociationViewModel.VM.PDetailUid;
                if (PUid > 0)
                {
                    AssociationViewModel.VM.ReqPresenterLivePcuChartData(PUid, type2);
                }
            }
            catch (Exception) { }
        }

        #endregion
    }
}
