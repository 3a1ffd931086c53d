using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using DaldeVio.Module.History;
using DaldeVio.Module.Search;
using DaldeVio.Module.Subscribe;
using DaldeVio.Module.Watch;
using DaldeVio.ViewModel;
using VelreNex.SolvoVo;
using static DaldeVio.ViewModel.MainVM;

namespace DaldeVio
{
    /// <summary>
    /// The client's main window: title bar, left navigation and the page of MainVM.ModeTag.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Pages are created once and kept, so a page keeps its state when the user comes back.
        /// </summary>
        private readonly Dictionary<string, object> _pages = new Dictionary<string, object>();

        public TopWindow TopWindow { get; private set; }

        public MainWindow()
        {
            InitializeComponent();
            MainVM.Instance.HyClientMainWindow = this;
            // Made before the first Show, so it follows the window from its first appearance.
            TopWindow = new TopWindow(this);
            MainVM.Instance.PropertyChanged += MainVM_PropertyChanged;
            Loaded += MainWindow_Loaded;
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                WatchProxy.Instance.Init(this);
                MsgService.PostMsg(new EnterHomePage());
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void MainVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(MainVM.ModeTag))
            {
                Helper.InvokeOnUIAsync(ShowPage);
            }
        }

        private void ShowPage()
        {
            try
            {
                var vm = MainVM.Instance;
                // In-assembly pages are keyed by mode, plug-in pages by their message.
                var key = vm.ModeTag switch
                {
                    PageModeTag.Mode_Search or PageModeTag.Mode_Subscribe or PageModeTag.Mode_History or PageModeTag.Mode_Watch => vm.ModeTag.ToString(),
                    _ => vm.sCurPageUri
                };
                if (key == null)
                {
                    return;
                }

                if (!_pages.TryGetValue(key, out var page))
                {
                    page = vm.ModeTag switch
                    {
                        PageModeTag.Mode_Search => new SearchPage(),
                        PageModeTag.Mode_Subscribe => new SubscribePage(),
                        PageModeTag.Mode_History => new HistoryPage(),
                        PageModeTag.Mode_Watch => new WatchLayout(),
                        _ => vm.Loader.GetLoaded(key)?.CreateElement()
                    };
                    if (page == null)
                    {
                        return;
                    }
                    _pages[key] = page;
                }

                PageArea.Content = page;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
