/*
 * Food page bound to the TVViewModel singleton. SetContainer moves it into a host Grid after
 * clearing every child of a previous Grid parent, and it logs errors instead of throwing.
 */
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using BelvaTra.Log;
using System;
using System.Windows.Controls;

namespace Zenterix.ExtraBoxs.Module.TVView.Module.HYFoodModel
{
    /// <summary>
    /// HYFoodModelPage.xaml 的交互逻辑
    /// </summary>
    public partial class HYFoodModelPage : UserControl
    {
        public HYFoodModelPage()
        {
            InitializeComponent();
            DataContext = TVViewModel.Instance();
        }

        public void SetContainer(Grid gr)
        {
            try
            {
                if(Parent != null && Parent != gr)
                {
                    if ((Parent as Grid) != null)
                        (Parent as Grid)?.Children.Clear();
                }

                // The page goes only into an empty host, so re-hosting into the same Grid adds
                // nothing.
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
