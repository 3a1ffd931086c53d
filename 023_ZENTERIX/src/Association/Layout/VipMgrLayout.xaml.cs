/*
 * Drives the VIP management list. On the first load it subscribes once to the view model's VIP
 * list event, which repositions the list's inner scroll viewer after each update. Every scroll
 * change checks for the bottom, where it asks the view model for more items. The first scroll
 * change also binds the header margin to the scroll bar's visibility. A search runs from Enter or
 * the button and clears the box; adding runs from Enter and keeps the text. Both go through
 * command properties on the view model that may be null, in which case nothing runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Zenterix.Association.Convert;
using Zenterix.Association.Func;
using Zenterix.Association.ViewModel;

namespace Zenterix.Association.Layout
{
    public partial class VipMgrLayout : UserControl
    {
        /// <summary>
        /// Set once the header margin binding exists; the binding then follows the scroll bar by
        /// itself, so it needs to be made only once.
        /// </summary>
        private bool IsBindingAdded;
        private bool IsInit;

        public VipMgrLayout()
        {
            InitializeComponent();
            UseLayoutRounding = true;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            InitAction();
        }

        private void InitAction()
        {
            try
            {
                if (IsInit)
                {
                    return;
                }
                AssociationViewModel vm = DataContext as AssociationViewModel;
                if (vm != null)
                {
                    vm.AssoVipListEvent += (oldCnt, newCnt) =>
                    {
                        try
                        {
                            ScrollViewer scroll = VisualHelper.GetVisualChild<ScrollViewer>(ItemCtrl);
                            if (scroll != null)
                            {
                                // An old count of 0 means a fresh list, so the view starts at the
                                // top. Otherwise, with newCnt above 0, the view lands at
                                // mid-height: a scrollable height of 800 gives an offset of 400.
                                // This moves it off the bottom, so the bottom check does not fire
                                // again straight away.
                                if (oldCnt == 0)
                                {
                                    scroll.ScrollToVerticalOffset(0d);
                                }
                                else if (newCnt > 0)
                                {
                                    scroll.ScrollToVerticalOffset(scroll.ScrollableHeight / 2d);
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    };
                    IsInit = true;
                }
            }
            catch (Exception)
            {
            }
        }

        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                ScrollViewer sv = sender as ScrollViewer;
                // The binding is made from the first scroll change, because the scroll viewer
                // arrives there as the sender; once the binding succeeds, the flag stops any
                // further bindings.
                if (!IsBindingAdded)
                {
                    UpdateHeaderMargin(sv);
                }
                AssociationViewModel vm = DataContext as AssociationViewModel;
                if (vm == null)
                {
                    return;
                }
                // Bottom test: the non-zero offset and scrollable height rule out a list too short
                // to scroll.
                if (sv != null && sv.VerticalOffset != 0d && sv.ScrollableHeight != 0d && sv.VerticalOffset == sv.ScrollableHeight)
                {
                    vm.IncreaseVipListItem();
                }
            }
            catch (Exception)
            {
            }
        }

        private void UpdateHeaderMargin(ScrollViewer sv)
        {
            try
            {
                if (sv == null || Header == null)
                {
                    return;
                }
                Binding binding = new Binding();
                binding.Source = sv;
                binding.Path = new PropertyPath("ComputedVerticalScrollBarVisibility", Array.Empty<object>());
                // The converter maps the bar's visibility to the value used for Header.Margin, so
                // the header's margin changes whenever the bar appears or hides.
                binding.Converter = new VisibilityToMargin();
                Header.SetBinding(FrameworkElement.MarginProperty, binding);
                IsBindingAdded = true;
            }
            catch (Exception)
            {
            }
        }

        private void SearchTB_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)
                {
                    AssociationViewModel vm = DataContext as AssociationViewModel;
                    if (vm != null)
                    {
                        vm.SearchVipCmd?.Execute(SearchTB.Text);
                        // Cleared right after the search is handed over, unlike the add box in
                        // AddTB_KeyDown, which keeps its text.
                        SearchTB.Text = "";
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void AddTB_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)
                {
                    AssociationViewModel vm = DataContext as AssociationViewModel;
                    if (vm != null)
                    {
                        vm.AddVipCmd?.Execute(AddTB.Text);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            AssociationViewModel vm = DataContext as AssociationViewModel;
            if (vm != null)
            {
                vm.SearchVipCmd?.Execute(SearchTB.Text);
                SearchTB.Text = "";
            }
        }
    }
}
