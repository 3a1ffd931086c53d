/*
 * A WPF search box whose popup switches between a history panel and an associate-result list,
 * driven by the singleton SearchCtrlVm. Clicking the text box builds the popup on first use, opens
 * it, requests associate and hot-key words, and starts a 500 ms timer that closes the popup once
 * the box has lost keyboard focus. Each key release with text starts a second 500 ms timer, so the
 * associate lookup runs after a delay, while Up and Down move the selection in the associate list.
 * Enter or the search button runs DoSearch, which prefers a selected associate item over the typed
 * text, records the term and hands it to SearchVm. The popup panels are bound to the view model
 * only while it is open, and the popup closes when the main window moves or the control unloads.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using DaldeVio.Module.Search.Model;
using DaldeVio.Module.Search.ViewModel;
using BelvaTra;
using BelvaTra.Report;
using BelvaTra.UI;

namespace DaldeVio.Module.Search.View;

public partial class SearchCtrl
{
    /// <summary>
    /// Created by CreatePopup on the first click on the box and null until then, which is why the
    /// handlers check it before use.
    /// </summary>
    private Popup? _searchHisWnd;
    private SearchHistoryView? _searchHistoryView;
    /// <summary>
    /// Created with the popup in CreatePopup and placed in the same grid as the history view;
    /// RefreshSearchWnd keeps exactly one of the two visible.
    /// </summary>
    private AssociateResultView _associateWnd = null!;
    /// <summary>
    /// Ticks every 500 ms while running and closes the popup once TbSearch no longer has keyboard
    /// focus, stopping itself at that point.
    /// </summary>
    private DispatcherTimer _searchHistoryViewTimer = null!;
    /// <summary>
    /// Delays associate lookups by 500 ms after a key release or text pushed in by the view model;
    /// the tick stops it, so each start yields at most one lookup.
    /// </summary>
    private DispatcherTimer _associateSearchTimer = null!;

    /// <summary>
    /// Chosen by UpdateInnerBorderBrush from the skin type and swapped onto brInner by the mouse
    /// enter and leave handlers.
    /// </summary>
    private Brush brushBorderHover = null!;
    private Brush brushBorderNormal = null!;

    public SearchCtrl()
    {
        InitializeComponent();

        DataContext = SearchCtrlVm.Instance;
        // Lets the view model write text into TbSearch; SetSearchBoxContent also starts the
        // associate timer for non-empty text.
        SearchCtrlVm.Instance.SetSearchBoxContentAct = SetSearchBoxContent;

        InitSearchHistoryViewTimer();
        InitAssociateSearchTimer();
        // Apply the current skin at once, then follow later skin changes through the event.
        UpdateInnerBorderBrush(FXService.Instance.iSkinType);
        FXService.Instance.OnEventSkin += (_ , e ) =>
        {
            UpdateInnerBorderBrush(e);
        };
    }

    private void InitSearchHistoryViewTimer()
    {
        // A repeat call keeps the existing timer and does not attach a second Tick handler.
        if (_searchHistoryViewTimer != null)
            return;
        _searchHistoryViewTimer = new DispatcherTimer();
        _searchHistoryViewTimer.Interval = TimeSpan.FromMilliseconds(500);
        _searchHistoryViewTimer.Tick += SearchHisWndTimer_Tick;
    }

    private void SearchHisWndTimer_Tick(object? sender, EventArgs e)
    {
        try
        {
            // While the box still has keyboard focus nothing happens and the timer keeps ticking
            // every 500 ms.
            if (!TbSearch.IsKeyboardFocused)
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (_searchHisWnd != null)
                            _searchHisWnd.IsOpen = false;
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                });
                // Once stopped, the timer only runs again after the next click on the box starts
                // it.
                _searchHistoryViewTimer.Stop();
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void InitAssociateSearchTimer()
    {
        if (_associateSearchTimer != null)
            return;
        _associateSearchTimer = new DispatcherTimer();
        _associateSearchTimer.Interval = TimeSpan.FromMilliseconds(500);
        _associateSearchTimer.Tick += AssociateSearchTimer_Tick;
    }

    private void AssociateSearchTimer_Tick(object? sender, EventArgs e)
    {
        try
        {
            // Stopping first means the lookup fires once per start, even if the query throws.
            _associateSearchTimer.Stop();
            // Empty text skips the lookup; for an empty box, the click handler queries with an
            // empty string instead.
            if (TbSearch.Text.Length > 0)
                SearchCtrlVm.Instance.GetAssociateAndHotKeyWord(TbSearch.Text);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void CreatePopup()
    {
        try
        {
            if (_searchHisWnd == null)
            {
                // StaysOpen is true, so outside clicks do not close the popup; closing is done by
                // this control's handlers and the history view's CloseAction.
                _searchHisWnd = new Popup
                {
                    IsOpen = false,
                    StaysOpen = true,
                    AllowsTransparency = true,
                    HorizontalOffset = -6,
                    VerticalOffset = -2
                };
                // Positioned against the Main element, shifted by the offsets set above.
                _searchHisWnd.PlacementTarget = Main;
                _searchHisWnd.Opened += SearchHisWnd_Opened;
                _searchHisWnd.Closed += SearchHisWnd_Closed;
                var grid = new Grid();
                _searchHisWnd.Child = grid;

                _searchHistoryView = new SearchHistoryView();
                grid.Children.Add(_searchHistoryView);
                // The history view requests a close through this callback, for example after an ad
                // click; the close is queued and skipped if the popup does not exist.
                _searchHistoryView.CloseAction += () =>
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        if (_searchHisWnd == null) return;
                        _searchHisWnd.IsOpen = false;
                    });
                };

                _associateWnd = new AssociateResultView();
                _associateWnd.IsVisibleChanged += AssociateWnd_IsVisibleChanged;
                grid.Children.Add(_associateWnd);

                // Start on the history panel; RefreshSearchWnd later swaps panels according to the
                // text length.
                _searchHistoryView.Visibility = Visibility.Visible;
                _associateWnd.Visibility = Visibility.Hidden;
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void ClosePopup()
    {
        if (_searchHisWnd is { IsOpen: true })
            _searchHisWnd.IsOpen = false;
    }

    /// <summary>
    /// Both panels follow the view model only while the popup is open; the Closed handler clears
    /// both DataContexts again.
    /// </summary>
    private void SearchHisWnd_Opened(object? sender, EventArgs e)
    {
        _searchHistoryView!.DataContext = SearchCtrlVm.Instance;
        _associateWnd.DataContext = SearchCtrlVm.Instance;

        // Match the visible panel to the text the box holds at the moment the popup opens.
        RefreshSearchWnd();
    }

    private void SearchHisWnd_Closed(object? sender, EventArgs e)
    {
        _searchHistoryView!.DataContext = null;
        _associateWnd.DataContext = null;
    }

    private void AssociateWnd_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        try
        {
            // NewValue is the boxed IsVisible bool, so this compares against "False" and clears
            // the list selection whenever the list is hidden, keeping an old pick out of DoSearch.
            if (e.NewValue.ToString() == false.ToString())
                _associateWnd.AssociateView.SelectedIndex = -1;
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void RefreshSearchWnd()
    {
        try
        {
            if (_searchHisWnd == null)
                return;

            // Empty text shows history and any text shows the associate list; the inner checks
            // skip setting a visibility that is already in place.
            if (TbSearch.Text.Length == 0)
            {
                if (_searchHistoryView!.Visibility != Visibility.Visible)
                {
                    _searchHistoryView.Visibility = Visibility.Visible;
                    _associateWnd.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                if (_searchHistoryView!.Visibility != Visibility.Hidden)
                {
                    _searchHistoryView.Visibility = Visibility.Hidden;
                    _associateWnd.Visibility = Visibility.Visible;
                }
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void DoSearch()
    {
        try
        {
            var str = "";
            var bAssociateItemSelected = false;
            if (_searchHisWnd != null)
            {
                // The selection is read before the popup is closed, because hiding the associate
                // list clears its SelectedIndex in AssociateWnd_IsVisibleChanged.
                var selectedItem = _associateWnd.AssociateView.SelectedItem;
                _searchHisWnd.IsOpen = false;
                if (selectedItem != null)
                {
                    // A selected item of any type other than ColorTextModel ends the method
                    // without searching.
                    if (selectedItem is not ColorTextModel model)
                        return;
                    str = model.text;
                    SearchCtrlVm.Instance.InsertRecord(model.text);
                    TbSearch.Text = model.text;
                    bAssociateItemSelected = true;
                }
            }

            // With no associate pick, an empty box takes the hot key shown in the search box;
            // example: empty box and HotKeyShowInSearchCtrl "abc" makes the box show "abc",
            // records it and searches it. If both are empty, GoToSearch receives an empty string.
            if (!bAssociateItemSelected)
            {
                if (TbSearch.Text.Length < 1)
                    TbSearch.Text = SearchCtrlVm.Instance.HotKeyShowInSearchCtrl;
                if (TbSearch.Text.Length > 0)
                {
                    str = TbSearch.Text;
                    SearchCtrlVm.Instance.InsertRecord(TbSearch.Text);
                }
            }

            SearchVm.Instance.GoToSearch(str);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void SetSearchBoxContent(string str)
    {
        try
        {
            TbSearch.Text = str;
            // The null check covers a call arriving before InitAssociateSearchTimer has run, since
            // the callback is set in the constructor first.
            if (TbSearch.Text != "" && _associateSearchTimer != null)
                _associateSearchTimer.Start();
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }


    private void UpdateInnerBorderBrush(int iSkinType)
    {
        try
        {
            // Skin type 0 and every other value get the same hover brush and differ only in the
            // normal border brush.
            if (iSkinType == 0)
            {
                brushBorderHover = new SolidColorBrush(Color.FromRgb(0xFF, 0xD7, 0x36));
                brushBorderNormal = (Brush)new BrushConverter().ConvertFromString("#14FFFFFF")!;
            }
            else
            {
                brushBorderHover = new SolidColorBrush(Color.FromRgb(0xFF, 0xD7, 0x36));
                brushBorderNormal = (Brush)new BrushConverter().ConvertFromString("#7FFFD736")!;
            }
            // Reset to the normal brush; the hover brush is applied only while the mouse is over
            // Main.
            brInner.BorderBrush = brushBorderNormal;
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void Main_OnMouseEnter(object sender, MouseEventArgs e)
    {
        brInner.BorderBrush = brushBorderHover;
    }

    private void Main_OnMouseLeave(object sender, MouseEventArgs e)
    {
        brInner.BorderBrush = brushBorderNormal;
    }


    /// <summary>
    /// Enter searches on key down; the later KeyUp still starts the associate timer if the box has
    /// text.
    /// </summary>
    private void TbSearch_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter)
            DoSearch();
    }

    private void TbSearch_KeyUp(object sender, KeyEventArgs e)
    {
        try
        {
            // Every key release with non-empty text, including arrows and Enter, starts the lookup
            // timer.
            if (TbSearch.Text != "" && _associateSearchTimer != null)
                _associateSearchTimer.Start();

            // Arrow keys only navigate while the associate list is showing, which means the box
            // has text.
            if (_associateWnd.Visibility == Visibility.Visible)
                if (e.Key == Key.Up)
                    tbSearch_KeyUPAndDown("Up");
                else if (e.Key == Key.Down)
                    tbSearch_KeyUPAndDown("Down");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void tbSearch_KeyUPAndDown(string _key)
    {
        try
        {
            if (string.IsNullOrEmpty(_key))
                return;
            var listView = _associateWnd.AssociateView;
            if (listView == null || listView.Items.Count <= 0)
                return;
            var index = listView.SelectedIndex;
            var iCount = listView.Items.Count;
            // Up with nothing selected does nothing, and from index 0 it wraps to the last item;
            // example: 3 items at index 0 moves to 2.
            if (_key == "Up")
            {
                if (listView.SelectedItem == null)
                    return;
                if (index == 0)
                    listView.SelectedIndex = iCount - 1;
                else
                    listView.SelectedIndex = index - 1;
            }
            else
            {
                if (_key != "Down")
                    return;
                // Down with nothing selected picks item 0 and wraps from the last item to 0;
                // example: 3 items at index 2 moves to 0.
                if (listView.SelectedItem == null)
                    listView.SelectedIndex = 0;
                else if (index == iCount - 1)
                    listView.SelectedIndex = 0;
                else
                    listView.SelectedIndex = index + 1;
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void TbSearch_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        try
        {
            // The popup is built once and reopened on later clicks; the focus timer started below
            // is what closes it after focus leaves the box.
            CreatePopup();
            if (_searchHisWnd == null)
                return;
            _searchHisWnd.IsOpen = true;
            // Query with the current text, or with an empty string when the box is empty.
            SearchCtrlVm.Instance.GetAssociateAndHotKeyWord(TbSearch.Text.Length > 0 ? TbSearch.Text.ToString() : "");
            if (!_searchHistoryViewTimer.IsEnabled)
                _searchHistoryViewTimer.Start();
            // RefreshHotKey is stopped while the box is in use and started again by
            // TbSearch_IsKeyboardFocusedChanged when keyboard focus leaves.
            SearchCtrlVm.Instance.RefreshHotKey.Stop();

            // Report the click with fixed event labels, naming the search box as the target.
            var rptParams = new List<Tuple<string, string>> { new("navi_name", "搜索框") };
            WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航栏", rptParams, "通用页面", "顶部导航");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void TbSearch_LostFocus(object sender, RoutedEventArgs e)
    {
        try
        {
            // Cancel a pending associate lookup, then queue the popup close through
            // Helper.InvokeOnUIAsync.
            _associateSearchTimer?.Stop();
            TbSearchLostFocus();
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void TbSearchLostFocus()
    {
        Helper.InvokeOnUIAsync(() =>
        {
            if (_searchHisWnd != null)
                _searchHisWnd.IsOpen = false;
        });
    }

    private void TbSearch_IsKeyboardFocusedChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        try
        {
            // If NewValue fails to parse, ret stays false and the change counts as focus lost.
            bool.TryParse(e.NewValue.ToString(), out var ret);
            if (!ret)
            {
                SearchCtrlVm.Instance.RefreshHotKey.Start();
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void TbSearch_TextChanged(object sender, TextChangedEventArgs e)
    {
        RefreshSearchWnd();
    }

    private void OnSearchClick(object sender, RoutedEventArgs e)
    {
        DoSearch();

        var rptParams = new List<Tuple<string, string>> { new("navi_name", "搜索按钮") };
        WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航栏", rptParams, "通用页面", "顶部导航");
    }

    private void SearchCtrl_OnLoaded(object sender, RoutedEventArgs e)
    {
        try
        {
            // A WPF Popup stays at its screen position when the window moves, so moves of the main
            // window close it.
            var parent = Application.Current.MainWindow;
            if (parent != null) parent.LocationChanged += MainWnd_LocationChanged;
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void MainWnd_LocationChanged(object? sender, EventArgs e)
    {
        ClosePopup();
    }

    private void SearchCtrl_OnUnloaded(object sender, RoutedEventArgs e)
    {
        ClosePopup();
    }
}
