/*
 * Code-behind for the unpublished-videos view, which registers itself with the shared
 * VideoManagerMainViewModel and drives its search mode from a text box. Pressing Enter with a
 * non-blank keyword puts the view model into the search page type, hides the search button and
 * runs DoSearch. Clearing the box shows the button again and, if search was active, restores the
 * page type last chosen from the navigation. Both handlers swallow any exception.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.VideoManagerWindow.UI;
using Zenterix.VideoManagerWindow.ViewModel;

namespace Zenterix.VideoManagerWindow.Views
{
    /// <summary>
    /// UnpublishedView.xaml 的交互逻辑
    /// </summary>
    public partial class UnpublishedView : UserControl
    {
        public UnpublishedView()
        {
            var viewModel = VideoManagerMainViewModel.Instance();
            this.DataContext = viewModel;
            InitializeComponent();
            this.UseLayoutRounding = true;
            // The view model gets a reference to this view first, and InitForUnpublishedView runs
            // after that and after the markup has loaded.
            viewModel.viewUnpublish = this;
            viewModel.InitForUnpublishedView();
        }

        /// <summary>
        /// Runs on every edit but acts only when the trimmed text is empty, so "  " counts as
        /// cleared; leaving search here starts no new query and only resets the button and page
        /// type.
        /// </summary>
        private void OnUnpublishedViewSearchTextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (SearchTextBox == null)
                {
                    return;
                }
                if (SearchTextBox.Text.Trim().Length == 0)
                {
                    var vm = VideoManagerMainViewModel.Instance();
                    if (vm != null)
                    {
                        vm.bShowSearchButton = true;
                        if (vm.eUnpublishedPageType == VideoManagerMainViewModel.PageType.ptSearch)
                        {
                            vm.eUnpublishedPageType = vm.eUnpublishedNavLastClickPageType;
                        }
                    }
                }
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Ignores every key but Enter, as well as blank keywords; the page type and button state
        /// are switched before DoSearch is called with the trimmed keyword.
        /// </summary>
        private void OnUnpublishedViewSearchTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if(e.Key == Key.Enter)
                {
                    if (SearchTextBox == null)
                    {
                        return;
                    }
                    var keyword = SearchTextBox.Text.Trim();
                    if (keyword.Length > 0)
                    {
                        var vm = VideoManagerMainViewModel.Instance();
                        if (vm != null)
                        {
                            vm.eUnpublishedPageType = VideoManagerMainViewModel.PageType.ptSearch;
                            vm.bShowSearchButton = false;
                            vm.DoSearch(keyword);
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
