/*
 * Shows a single line chart of revenue amounts by date. On the first Loaded it sets the chart's
 * axis titles, line label and colours, then subscribes to AssoDataGoldBeanEvent, whose labels and
 * values go straight to liveChart. Nothing is requested here; data arrives only through that
 * event.
 */
namespace Zenterix.Association.Layout.AssoDataLayout
{
    using Zenterix.Association.ViewModel;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// SharedRevenueLayout.xaml 的交互逻辑
    /// </summary>
    public partial class SharedRevenueLayout : UserControl
    {
        /// <summary>
        /// Limits styling and subscription to the first Loaded, even when Loaded fires again.
        /// </summary>
        private bool IsInit = false;

        public SharedRevenueLayout()
        {
            this.InitializeComponent();
            this.UseLayoutRounding = true;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!IsInit)
                {
                    liveChart.SetChartTitle("日期", "金元宝数（个）");
                    liveChart.SetLineText("金元宝数");
                    liveChart.SetChartColor(Color.FromRgb(71, 118, 234), Color.FromArgb(0, 117, 154, 244), Color.FromArgb(76, 117, 154, 244));
                    this.InitAction();
                    IsInit = true;
                }
            }
            catch (Exception) { }
        }

        private void InitAction()
        {
            try
            {
                AssociationViewModel tmpDataContext = this.DataContext as AssociationViewModel;
                // If the DataContext is not an AssociationViewModel at first load, nothing is
                // subscribed, and with IsInit already set this class never tries again.
                if (tmpDataContext != null)
                {
                    tmpDataContext.AssoDataGoldBeanEvent += (List<string> vDataX, List<double> vDataY) =>
                    {
                        this.liveChart.SetChartData(vDataX, vDataY);
                    };
                }
            }
            catch (Exception) { }
        }
    }

}
