/*
 * Shows revenue stream amounts by date in a single-line chart. On the first Loaded it sets the
 * axis titles, the line label and the colours. It then subscribes to the view model's stream
 * event, whose X and Y data go straight to the chart. InitLayout checks SevenRadio.
 */
using Zenterix.Association.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Zenterix.Association.Ui;

namespace Zenterix.Association.Layout.AssoDataLayout
{
    /// <summary>
    /// RevenueStreamLayout.xaml 的交互逻辑
    /// </summary>
    public partial class RevenueStreamLayout : UserControl
    {
        /// <summary>
        /// The flag is set even if no view model was found, so a DataContext assigned after the
        /// first Loaded is never subscribed.
        /// </summary>
        private bool IsInit = false;

        public RevenueStreamLayout()
        {
            this.InitializeComponent();
            this.UseLayoutRounding = true;
        }

        #region Public Methods

        public void InitLayout()
        {
            try
            {
                this.SevenRadio.IsChecked = true;
            }
            catch (Exception) { }
        }

        #endregion

        #region UI Events

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!this.IsInit)
                {
                    liveChart.SetChartTitle("日期", "流水金额（元）");
                    liveChart.SetLineText("流水金额");
                    // These are the same three colours as the peak series in
                    // PresenterLivePcuLayout: orange for the line, and a fill running from alpha 0
                    // to alpha 76.
                    liveChart.SetChartColor(Color.FromRgb(255, 136, 0), Color.FromArgb(0, 255, 170, 0), Color.FromArgb(76, 255, 170, 0));
                    this.InitAction();
                    this.IsInit = true;
                }
            }
            catch (Exception) { }
        }

        #endregion
               
        #region Private Methods

        private void InitAction()
        {
            try
            {
                AssociationViewModel vm = this.DataContext as AssociationViewModel;
                if (vm != null)
                {
                    vm.AssoDataStreamEvent += (vDataX, vDataY) =>
                    {
                        // Each event passes both arrays to the chart as received.
                        this.liveChart.SetChartData(vDataX, vDataY);
                    };
                }
            }
            catch (Exception) { }
        }

        #endregion
    }
}
