/*
 * User control bound to TVViewModel.Instance() that SetContainer places into a host Grid. Whenever
 * its button becomes visible while the view model's CurTvMode is 8, it calls
 * vm.ReportGamePreOrderOnTV(false).
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Log;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using Zenterix.ExtraBoxs.Module.TVView.Module.Common;
using BelvaTra.Report;

namespace Zenterix.ExtraBoxs.Module.TVView.Module.GamePreOrderModel
{
    /// <summary>
    /// GamePreOrderModelPage.xaml 的交互逻辑
    /// </summary>
    public partial class GamePreOrderModelPage : UserControl
    {
        public GamePreOrderModelPage()
        {
            InitializeComponent();
            DataContext = TVViewModel.Instance();
        }

        public void SetContainer(System.Windows.Controls.Grid gr)
        {
            try
            {
                if (Parent != null && Parent != gr)
                {
                    (Parent as Grid)?.Children.Clear();
                }

                if (gr.Children.Count == 0)
                {
                    gr.Children.Add(this);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString());
            }
        }

        private void FXTextButton_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is the boxed new IsVisible value, whose ToString is "True" or "False";
                // if parsing failed, visiable would stay false and nothing would be reported.
                bool visiable;
                bool.TryParse(e.NewValue.ToString(), out visiable);
                if (!visiable)
                {
                    return;
                }

                var vm = TVViewModel.Instance();
                if (vm.CurTvMode != 8)
                {
                    return;
                }

                // Each change from hidden to visible in mode 8 reports again, so a button that is
                // shown, hidden and shown again reports twice.
                vm.ReportGamePreOrderOnTV(false);
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString());
            }
        }
    }
}
