/*
 * Gift page bound to the shared TVViewModel singleton. Its SetContainer clears any previous Grid
 * parent's children, adds the page only to an empty host Grid and logs errors instead of throwing.
 */
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using BelvaTra.Log;
using System;
using System.Windows.Controls;


namespace Zenterix.ExtraBoxs.Module.TVView.Module.GiftModel
{
    /// <summary>
    /// GiftModelPage.xaml 的交互逻辑
    /// </summary>
    public partial class GiftModelPage : UserControl
    {
        /// <summary>
        /// Cached singleton, also used as the DataContext.
        /// </summary>
        TVViewModel vm;
        public GiftModelPage()
        {
            InitializeComponent();
            vm = TVViewModel.Instance();
            DataContext = vm;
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
