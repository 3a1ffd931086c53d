/*
 * Hosts the full subscription page on the shared SubscribeViewModel. Loading marks the view model
 * as loaded, hands the scroll viewer to SubScribeCtrl and requests a fresh list; unloading undoes
 * these steps, and the tag radio buttons switch the game-type filter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.Subscribe.ViewModel;
using BelvaTra.UILibrary.UI;
using Zenterix.Subscribe.Ui;

namespace Zenterix.Subscribe.Layout
{
    public partial class SubscribePage : UserControl
    {
        public SubscribePage()
        {
            InitializeComponent();
            this.DataContext = SubscribeViewModel.Instance();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // IsLoaded gates the view model's Refresh bus handler, so a page refresh reloads
                // the list only while this page is shown.
                SubscribeViewModel.Instance().IsLoaded = true;
                SubScribeCtrl?.SetScrollView(SubScribeScroll);
                SubscribeViewModel.Instance().UpdateSubscribe2();
            }
            catch { }
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                SubscribeViewModel.Instance().IsLoaded = false;
                // The cache is cleared before the scroll viewer is detached, which reverses the
                // order used on load.
                SubScribeCtrl?.CleanCache();
                SubScribeCtrl?.SetScrollView(null);
            }
            catch (Exception) { }
        }

        private void ClassMarkRadio_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var ctrl = sender as ClassMarkRadio;
                if (ctrl == null)
                {
                    return;
                }

                // The radio's Tag carries the GameTypeItem; clicks from any other sender or tag
                // type are ignored.
                var itemGT = ctrl.Tag as GameTypeItem;
                if (itemGT == null)
                {
                    return;
                }

                if (SubscribeViewModel.Instance() != null)
                {
                    SubscribeViewModel.Instance().ChangeSelectedTag(itemGT.iGameType);
                }
            }
            catch
            { }
        }
	}
}
