/*
 * User control bound to TVViewModel.Instance(); SetContainer moves it into a host Grid and logs
 * any failure instead of throwing it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Log;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using BelvaTra;

namespace Zenterix.ExtraBoxs.Module.TVView.Module.BarrageModel
{
    /// <summary>
    /// BarrageModelPage.xaml 的交互逻辑
    /// </summary>
    public partial class BarrageModelPage : UserControl
    {
        TVViewModel vm;
        public BarrageModelPage()
        {
            InitializeComponent();
            vm = TVViewModel.Instance();
            DataContext = vm;
        }
        public void SetContainer(System.Windows.Controls.Grid gr)
        {
            try
            {
                // Leaving another Grid clears all of that Grid's children, not only this control.
                // If the parent is not a Grid, nothing is detached, the Add below throws, and the
                // catch logs it.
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
    }
}
