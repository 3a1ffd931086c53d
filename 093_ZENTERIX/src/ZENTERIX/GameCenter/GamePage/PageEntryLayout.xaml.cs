/*
 * Code-behind for the game page's root view. It binds the view to the shared GamePageVm instance
 * and copies the view's visibility into GamePageVm.GamePageVisible, which decides whether refresh
 * requests are acted on.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.UI.Converter;
using Zenterix.GameCenter.GamePage.GameView;
using Zenterix.GameCenter.GamePage.GameUser;
using Zenterix.GameCenter.GamePage.ViewModel;

namespace Zenterix.GameCenter.GamePage
{
    public partial class PageEntryLayout
    {
        public PageEntryLayout()
        {
            InitializeComponent();
            this.DataContext = GamePageVm.Instance;
        }

        private void PageEntryLayout_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                Boolean enterSelect;
                // NewValue prints as "True" or "False"; if parsing fails, TryParse leaves
                // enterSelect false, so the page is treated as hidden.
                Boolean.TryParse(e.NewValue.ToString(), out enterSelect);
                GamePageVm.Instance.GamePageVisible = enterSelect;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
