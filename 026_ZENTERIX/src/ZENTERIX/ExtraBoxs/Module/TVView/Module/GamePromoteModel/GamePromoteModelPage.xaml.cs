/*
 * User control bound to TVViewModel.Instance(); SetContainer moves it into a host Grid and logs
 * instead of throwing when that fails.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Log;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using Zenterix.ExtraBoxs.Module.TVView.Module.Common;
using BelvaTra.Report;

namespace Zenterix.ExtraBoxs.Module.TVView.Module.GamePromoteModel
{
    /// <summary>
    /// GamePromoteModelPage.xaml 的交互逻辑
    /// </summary>
    public partial class GamePromoteModelPage : UserControl
    {
        public GamePromoteModelPage()
        {
            InitializeComponent();
            DataContext = TVViewModel.Instance();
        }
        public void SetContainer(System.Windows.Controls.Grid gr)
        {
            try
            {
                // The old host Grid is emptied of all its children, and the Add runs only when the
                // new host is empty, so calling this again with the same host changes nothing.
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
