/*
 * User control bound to TVViewModel.Instance() that SetContainer places into a host Grid,
 * detaching it from any earlier Grid first and logging exceptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Log;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using Zenterix.ExtraBoxs.Module.TVView.Module.Common;
using BelvaTra.Report;

namespace Zenterix.ExtraBoxs.Module.TVView.Module.BeFansModel
{
    /// <summary>
    /// BeFansModelPage.xaml 的交互逻辑
    /// </summary>
    public partial class BeFansModelPage : UserControl
    {
        private TVViewModel vm;
        public BeFansModelPage()
        {
            InitializeComponent();
            vm = TVViewModel.Instance();
            DataContext = vm;
        }
        public void SetContainer(System.Windows.Controls.Grid gr)
        {
            try
            {
                // Clearing the old Grid removes every child it holds, so anything sharing that
                // Grid with this control is removed too.
                if (Parent != null && Parent != gr)
                {
                    (Parent as Grid)?.Children.Clear();
                }

                // Adding only into an empty Grid means a host that already holds this or any other
                // element is left unchanged.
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
    }
}
