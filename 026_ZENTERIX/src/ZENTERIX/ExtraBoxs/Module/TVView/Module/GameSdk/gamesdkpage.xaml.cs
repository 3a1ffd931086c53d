/*
 * Hosts the game page in whatever Grid it is given. The page first leaves a previous Grid parent
 * by clearing all of that Grid's children, and any failure is logged rather than thrown.
 */
using System;
using System.Windows.Controls;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using BelvaTra.Log;

namespace Zenterix.ExtraBoxs.Module.TVView.Module.GameSdk
{
    /// <summary>
    /// GameSdkPage.xaml 的交互逻辑
    /// </summary>
    public partial class GameSdkPage : UserControl
    {
        public GameSdkPage()
        {
            InitializeComponent();
        }

        public void SetContainer(Grid gr)
        {
            try
            {
                if (Parent != null && Parent != gr)
                {
                    if ((Parent as Grid) != null)
                        (Parent as Grid)?.Children.Clear();
                }

                // The page adds itself only to an empty host, so a host that already holds any
                // child, including this page, is left as it is.
                if (gr.Children.Count == 0)
                    gr.Children.Add(this);
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString(), 2);
            }
        }
    }
}
