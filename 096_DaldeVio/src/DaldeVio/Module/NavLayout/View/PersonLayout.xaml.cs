/*
 * Drives two hover popups under the subscription and history tabs of the personal navigation area.
 * Entering a tab opens its popup, which is built once and reused, and closes the other one.
 * Leaving a tab records which tab was left and starts a shared 300 ms timer. When the timer ticks,
 * the recorded tab's popup closes, unless the popup has reported the pointer entering it, which
 * stops the timer first. The popups call back on open and close to paint or clear the tab
 * highlight.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using DaldeVio.Module.History.View;
using DaldeVio.Module.History.ViewModel;
using DaldeVio.Module.Subscribe.View;
using DaldeVio.Module.Subscribe.ViewModel;

namespace DaldeVio.Module.NavLayout.View;

public partial class PersonLayout
{
    public PersonLayout()
    {
        InitializeComponent();
        SubscribeOneGr.DataContext = SubscribeVm.Instance;
    }
    
    private void OpenSubscribePopup()
    {
        CloseHistoryPopup();

        // Created on first hover and kept afterwards; later hovers only reopen it, so its
        // placement and callbacks are set once.
        _subscribePopup ??= new SubscribePopup()
        {
            PlacementTarget = SubscribeTab,
            HorizontalOffset = 10,
            VerticalOffset = 0,
            Placement = PlacementMode.Bottom,
            OnIsOpenAction = OnSubscribePopupIsOpenAction,
            OnMouseInAction = OnSubscribePopupMouseInAction,
        };
        _subscribePopup.IsOpen = true;
    }

    private void CloseSubscribePopup()
    {
        if (_subscribePopup != null)
        {
            _subscribePopup.IsOpen = false;
        }
    }

    private void OpenHistoryPopup()
    {
        CloseSubscribePopup();

        _historyPopup ??= new HistoryPopup()
        {
            PlacementTarget = HistoryTab,
            HorizontalOffset = 10,
            VerticalOffset = 0,
            Placement = PlacementMode.Bottom,
            OnIsOpenAction = OnHistoryPopupIsOpenAction,
            OnMouseInAction = OnHistoryPopupMouseInAction,
        };
        _historyPopup.IsOpen = true;
    }

    private void CloseHistoryPopup()
    {
        if (_historyPopup != null)
        {
            _historyPopup.IsOpen = false;
        }
    }

    private void StopClosePopupTimer()
    {
        // Stopping only when running lets callers invoke this without checking state; the timer
        // may still be null before any tab has been left.
        if (_popupCloseTimer?.IsEnabled == true)
        {
            _popupCloseTimer?.Stop();
        }
    }

    private void InitClosePopupTimer()
    {
        if (_popupCloseTimer == null)
        {
            _popupCloseTimer = new DispatcherTimer
            {
                Interval = TimeSpan.FromMilliseconds(300),
            };
            _popupCloseTimer.Tick += OnPopupClose;
        }

        // A running countdown is not restarted. Leaving the history tab 200 ms after leaving the
        // subscription tab still closes at the first 300 ms deadline, but with _currentHoverTab
        // now 2, so the history popup is the one closed.
        if (_popupCloseTimer?.IsEnabled == false)
        {
            _popupCloseTimer.Start();
        }
    }

    private void OnPopupClose(object sender, EventArgs args)
    {
        try
        {
            // Stopped first so the close happens once per countdown rather than every 300 ms.
            StopClosePopupTimer();

            if (_currentHoverTab == 1)
            {
                // 关注
                CloseSubscribePopup();
            }
            else if(_currentHoverTab == 2)
            {
                // 历史
                CloseHistoryPopup();
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void SubscribeTab_MouseEnter(object sender, MouseEventArgs e)
    {
        OpenSubscribePopup();
    }

    private void SubscribeTab_OnMouseLeave(object sender, MouseEventArgs e)
    {
        _currentHoverTab = 1;
        InitClosePopupTimer();
    }

    private void OnSubscribePopupIsOpenAction(bool isOpen)
    {
        try
        {
            var brush = new SolidColorBrush(Colors.Transparent);
            if (isOpen)
            {
                // The hover brush is looked up once and shared with the history tab; closing
                // assigns a new transparent brush instead.
                _hoverBrush ??= (SolidColorBrush)TryFindResource("SkinAlpha8");
                brush = _hoverBrush;
            }
            SubscribeTab.TagBackground = brush;
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void OnSubscribePopupMouseInAction(bool result)
    {
        try
        {
            // True means the pointer entered the popup, so the pending close is cancelled; false
            // means it left the popup, which closes it at once without the timer delay.
            if (result)
            {
                StopClosePopupTimer();
            }
            else
            {
                CloseSubscribePopup();
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void HistoryTab_OnMouseEnter(object sender, MouseEventArgs e)
    {
        OpenHistoryPopup();
        // Unlike the subscription tab, hovering history also asks HistoryVm to fetch data each
        // time the tab is entered.
        HistoryVm.Instance.ReqHistoryDataByHover();
    }

    private void HistoryTab_OnMouseLeave(object sender, MouseEventArgs e)
    {
        _currentHoverTab = 2;
        InitClosePopupTimer();
    }

    private void OnHistoryPopupIsOpenAction(bool isOpen)
    {
        try
        {
            var brush = new SolidColorBrush(Colors.Transparent);
            if (isOpen)
            {
                _hoverBrush ??= (SolidColorBrush)TryFindResource("SkinAlpha8");
                brush = _hoverBrush;
            }
            HistoryTab.TagBackground = brush;
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void OnHistoryPopupMouseInAction(bool result)
    {
        try
        {
            if (result)
            {
                StopClosePopupTimer();
            }
            else
            {
                CloseHistoryPopup();
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private SolidColorBrush _hoverBrush;
    /// <summary>
    /// 1 for the subscription tab, 2 for history, 0 until a tab is first left; read by OnPopupClose
    /// to pick which popup to close.
    /// </summary>
    private int _currentHoverTab;
    private SubscribePopup _subscribePopup;
    private HistoryPopup _historyPopup;
    private DispatcherTimer _popupCloseTimer;
}
