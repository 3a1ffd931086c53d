/*
 * Binds this view to the shared WatchVM singleton by setting it as DataContext and storing itself
 * in WatchVM.watchContainer, so the view model holds the last-created container; the Loaded and
 * OnInitialized handlers add nothing.
 */
using Zenterix.WatchPageEx.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchPageEx
{
    /// <summary>
    /// WatchContainer.xaml 的交互逻辑
    /// </summary>
    public partial class WatchContainer : UserControl
    {
        public WatchContainer()
        {
            InitializeComponent();

            this.DataContext = WatchVM.Instance;
            WatchVM.Instance.watchContainer = this;

            Loaded += WatchContainer_Loaded;
        }


        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
     
        }
        private void WatchContainer_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
