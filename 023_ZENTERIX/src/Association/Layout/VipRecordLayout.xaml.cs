/*
 * Runs the VIP record log view. On the first load it subscribes once to the record list event,
 * creates two date pickers in code, adds them to their layouts and styles them from a resource
 * dictionary. On the first time it becomes visible, it fills in a default date range and runs a
 * search. That first search, the button and Enter in the id box all pass the pickers' text and the
 * id box text to VipLogSearchCommand. Scrolling to the bottom asks for more log items, and the
 * first scroll change binds the header margin to the scroll bar's visibility.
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
    public partial class VipRecordLayout : UserControl
    {
        /// <summary>
        /// Both pickers are created in UserControl_Loaded, not in markup, so they are null until
        /// the first load; LogSearchBtn_Click and UserControl_IsVisibleChanged check for this.
        /// </summary>
        private DatePicker StartPicker;
        private DatePicker EndPicker;
        /// <summary>
        /// Keeps the pickers from being created and added a second time when Loaded fires again.
        /// </summary>
        private bool IsCtrlAdded;
        private bool IsBindingAdded;
        private bool IsInitList;
        private bool IsInit;

        public VipRecordLayout()
        {
            InitializeComponent();
            UseLayoutRounding = true;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                InitAction();
                if (!IsCtrlAdded)
                {
                    IsCtrlAdded = true;
                    StartPicker = new DatePicker();
                    StartTimeLayout.Children.Add(StartPicker);
                    EndPicker = new DatePicker();
                    EndTimeLayout.Children.Add(EndPicker);
                    // Loaded from a relative component URI in this assembly; if the dictionary
                    // lacks the key, both pickers keep their default style.
                    ResourceDictionary dict = new ResourceDictionary() { Source = new Uri("/Zenterix.Association;Component/Style/DatePickerStyle.xaml", UriKind.Relative) };
                    if (dict.Contains("DatePickerStyle"))
                    {
                        StartPicker.Style = (Style)dict["DatePickerStyle"];
                        EndPicker.Style = (Style)dict["DatePickerStyle"];
                    }
                    // The synthetic event carries old value false and new value true, which is all
                    // the handler reads. If the control is hidden at this point, the next real
                    // show runs the search instead.
                    if (IsVisible)
                    {
                        UserControl_IsVisibleChanged(this, new DependencyPropertyChangedEventArgs(UIElement.IsVisibleProperty, false, true));
                    }
                }
            }
            catch (Exception)
            {
            }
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
                    vm.AssoVipRecordListEvent += (oldCnt, newCnt) =>
                    {
                        try
                        {
                            ScrollViewer scroll = VisualHelper.GetVisualChild<ScrollViewer>(LogItemCtrl);
                            if (scroll != null)
                            {
                                // A fresh list starts at the top; a further batch leaves the view
                                // at half the scrollable height, away from the bottom.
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
                if (!IsBindingAdded)
                {
                    UpdateHeaderMargin(sv);
                }
                AssociationViewModel vm = DataContext as AssociationViewModel;
                if (vm == null)
                {
                    return;
                }
                // Bottom test: both non-zero checks rule out a list that cannot scroll, where an
                // offset of 0 would equal a scrollable height of 0.
                if (sv != null && sv.VerticalOffset != 0d && sv.ScrollableHeight != 0d && sv.VerticalOffset == sv.ScrollableHeight)
                {
                    vm.IncreaseVipLogItem();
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
                if (sv == null || LogHeader == null)
                {
                    return;
                }
                Binding binding = new Binding();
                binding.Source = sv;
                binding.Path = new PropertyPath("ComputedVerticalScrollBarVisibility", Array.Empty<object>());
                // Bound to the sender scroll viewer, so LogHeader's margin follows the log list's
                // scroll bar from then on.
                binding.Converter = new VisibilityToMargin();
                LogHeader.SetBinding(FrameworkElement.MarginProperty, binding);
                IsBindingAdded = true;
            }
            catch (Exception)
            {
            }
        }

        private void LogSearchBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (StartPicker == null || EndPicker == null || YYIdTB == null)
                {
                    return;
                }
                AssociationViewModel vm = DataContext as AssociationViewModel;
                if (vm != null)
                {
                    vm.VipLogSearchCommand(StartPicker.Text, EndPicker.Text, YYIdTB.Text);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs the first search only on the first show. Loaded adds the pickers, so if this fires
        /// before Loaded, the null check skips the search and Loaded runs it once the pickers exist.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool, so parsing its string gives the same true or false.
                if (bool.Parse(e.NewValue.ToString()) && !IsInitList)
                {
                    if (StartPicker != null && EndPicker != null && YYIdTB != null)
                    {
                        IsInitList = true;
                        // The default range is applied only when a picker is empty. If both
                        // already hold dates, IsInitList is still set and no search runs.
                        if (string.IsNullOrEmpty(StartPicker.Text) || string.IsNullOrEmpty(EndPicker.Text))
                        {
                            // The default range runs from three days ago to now. The search reads
                            // the pickers' Text, so the dates are passed in the format the picker
                            // displays.
                            StartPicker.SelectedDate = DateTime.Now.AddDays(-3d);
                            EndPicker.SelectedDate = DateTime.Now;
                            AssociationViewModel vm = DataContext as AssociationViewModel;
                            if (vm != null)
                            {
                                vm.VipLogSearchCommand(StartPicker.Text, EndPicker.Text, YYIdTB.Text);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void YYIdTB_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)
                {
                    AssociationViewModel vm = DataContext as AssociationViewModel;
                    if (vm != null)
                    {
                        // The same search as LogSearchBtn_Click, started by Enter in the id box.
                        vm.VipLogSearchCommand(StartPicker.Text, EndPicker.Text, YYIdTB.Text);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
