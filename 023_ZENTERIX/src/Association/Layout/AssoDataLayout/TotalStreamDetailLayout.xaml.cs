/*
 * Code-behind for the total stream view. The first Loaded styles the chart and subscribes to the
 * view model's AssoDataTotalStreamEvent, which pushes date labels and amounts into the chart.
 * Picking a month in AssoDataTimeCbx updates the heading text and requests that month's totals
 * from the view model.
 */
using Zenterix.Association.Model;
using Zenterix.Association.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.Association.Layout.AssoDataLayout
{
    /// <summary>
    /// TotalStreamDetailLayout.xaml 的交互逻辑
    /// </summary>
    public partial class TotalStreamDetailLayout : UserControl
    {
        bool IsInit = false;
        public TotalStreamDetailLayout()
        {
            InitializeComponent();
            UseLayoutRounding= true;
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!IsInit)
                {
                    liveChart.SetChartTitle("日期", "流水金额（元）");
                    liveChart.SetLineText("流水金额");
                    // The line colour is orange. The two fill colours share a hue, one with alpha
                    // 0 and the other with alpha 76 of 255, about 30% opacity.
                    liveChart.SetChartColor(Color.FromRgb(255, 136, 0), Color.FromArgb(00, 255, 170, 00), Color.FromArgb(76, 255, 170, 00));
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
                AssociationViewModel vm = DataContext as AssociationViewModel;
                if(vm is not null)
                {
                    vm.AssoDataTotalStreamEvent += new Action<List<string>, List<double>>((vDataX,vDataY)=> 
                    {
                        // The X labels and Y values are passed unchanged to the chart, replacing
                        // what it showed.
                        liveChart.SetChartData(vDataX,vDataY);
                    });
                }
            }
            catch (Exception) { }
        }

        private void ComboxEdit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AssoDataTimeCbx.IsDropDownOpen = !AssoDataTimeCbx.IsDropDownOpen;
            }
            catch(Exception) { }
        }

        private void TotalStreamTimeCbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                e.Handled = true;

                ComboBox cb = sender as ComboBox;
                // The name check limits this handler to the month selector, and the Handled flag
                // set above stops the event from bubbling further.
                if (cb is null || cb.Name != "AssoDataTimeCbx")
                {
                    return;
                }

                AssoDataMonthTime timeObj = cb.SelectedItem as AssoDataMonthTime;
                if(timeObj is null)
                {
                    return;
                }

                // ShowText is read as year-month, and replacing the dash builds the heading, so
                // "YYYY-MM" becomes "YYYY年MM月合计".
                TimeTB.Text = $"{timeObj.ShowText.Replace("-","年")}月合计";

                // The request goes to the static AssociationViewModel.VM rather than this
                // control's DataContext, passing the timestamp of the month's first second.
                AssociationViewModel.VM.ReqAssoDataTotalStreamDetail(timeObj.FirstTimeStamp);
            }
            catch(Exception) { }
        }
    }
}
