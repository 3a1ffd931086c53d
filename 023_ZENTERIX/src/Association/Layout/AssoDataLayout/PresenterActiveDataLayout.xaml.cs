/*
 * Shows the active-presenter count as one spline in the embedded chart wrapper. On first load it
 * sets the date and count axis titles, the series name and purple colours, then subscribes to the
 * view model's AssoDataActiveEvent. From then on, each raised event's X labels and Y values go
 * straight to SetChartData. InitLayout checks SevenRadio.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Zenterix.Association.ViewModel;

namespace Zenterix.Association.Layout.AssoDataLayout
{
    /// <summary>
    /// PresenterActiveDataLayout.xaml 的交互逻辑
    /// </summary>
    public partial class PresenterActiveDataLayout : UserControl
    {
        private bool IsInit = false;

        public PresenterActiveDataLayout()
        {
            InitializeComponent();

            this.UseLayoutRounding = true;
        }

        public void InitLayout()
        {
            try
            {
                //初始化
                this.SevenRadio.IsChecked = true;
            }
            catch (Exception) { }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // IsInit stops the styling and the event subscription from repeating when Loaded
                // fires again; a second subscription would call SetChartData twice per event.
                if (!IsInit)
                {
                    //设置图表标题
                    this.liveChart.SetChartTitle("日期", "活跃主播数（个）");

                    //设置描述
                    this.liveChart.SetLineText("活跃主播数");

                    //设置颜色
                    this.liveChart.SetChartColor(
                        Color.FromRgb(0x9A, 0x7E, 0xFA),
                        Color.FromArgb(0, 0x7A, 0x6F, 0xEC),
                        Color.FromArgb(76, 0x7A, 0x6F, 0xEC));

                    // Styling runs before subscribing, so the first data pushed already uses these
                    // titles and colours.
                    InitAction();

                    IsInit = true;
                }
            }
            catch (Exception) { }
        }

        private void InitAction()
        {
            try
            {
                //ViewModel事件绑定
                var viewModel = DataContext as AssociationViewModel;
                // If DataContext is not an AssociationViewModel at first load, no subscription is
                // made, and since IsInit is still set, none is tried later.
                if (viewModel != null)
                {
                    viewModel.AssoDataActiveEvent += (vDataX, vDataY) =>
                    {
                        this.liveChart.SetChartData(vDataX, vDataY);
                    };
                }
            }
            catch (Exception) { }
        }
    }
}
