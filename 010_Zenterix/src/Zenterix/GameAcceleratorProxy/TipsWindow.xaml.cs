/*
 * Keeps a tip window placed relative to _entryLayout and in step with the main window. After the
 * first load, the main window's location, state, visibility and size events, plus the tip's own
 * size changes, reposition, show or hide it. _isShow, set by ShowTips and cleared by CloseTips,
 * decides whether a restore or re-show brings the tip back. Each handler logs and swallows its
 * exceptions.
 */
using System;
using System.Windows;
using Zenterix.GameAcceleratorProxy.Helpers;
using Zenterix.GameAcceleratorProxy.ViewModels;
using BelvaTra;
using BelvaTra.UI.Wnd;

namespace Zenterix.GameAcceleratorProxy;

public partial class TipsWindow
{
    private readonly EntryLayout _entryLayout;

    /// <summary>
    /// True between ShowTips and CloseTips. Restore and visibility handlers re-show the tip only
    /// while this is set, but minimizing hides it regardless.
    /// </summary>
    private bool _isShow;

    public TipsWindow(EntryLayout entryLayout)
    {
        InitializeComponent();
        Loaded += OnLoaded;
        _entryLayout = entryLayout;
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Runs once: the handler removes itself, so the main-window subscriptions below are added
        // only on the first load.
        Loaded -= OnLoaded;
        try
        {
            Application.Current.MainWindow.LocationChanged += OnLocationChanged;
            Application.Current.MainWindow.StateChanged += OnStateChanged;
            Application.Current.MainWindow.IsVisibleChanged += OnIsVisibleChanged;
            Application.Current.MainWindow.SizeChanged += OnMainWindowSizeChanged;
            SizeChanged += OnSizeChanged;
            UpdatePosition();
        }
        catch (Exception exception)
        {
            LogHelper.LogError("OnLoaded Error: " + exception.Message);
        }
    }

    private void OnMainWindowSizeChanged(object sender, SizeChangedEventArgs e)
    {
        try
        {
            UpdatePosition();
        }
        catch (Exception exception)
        {
            LogHelper.LogError("OnMainWindowSizeChanged Error: " + exception.Message);
        }
    }

    private void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        try
        {
            // Reruns placement after the tip resizes, for example with new text, because
            // UpdatePosition centres the tip using ActualWidth.
            UpdatePosition();
        }
        catch (Exception exception)
        {
            LogHelper.LogError("OnSizeChanged Error: " + exception.Message);
        }
    }

    private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        try
        {
            // Shows the tip only when the main window became visible and a tip is active. Any
            // other change clears the owner and hides the tip.
            if (e.NewValue is true && _isShow)
            {
                Show();
                Owner = FXService.Instance.GetTopWnd();
            }
            else
            {
                Owner = null;
                Hide();
            }
        }
        catch (Exception exception)
        {
            LogHelper.LogError("OnIsVisibleChanged Error: " + exception.Message);
        }
    }

    public void ShowTips(string text)
    {
        // Set before the try so that a later restore or re-show of the main window can display the
        // tip even if the main window is hidden now.
        _isShow = true;
        try
        {
            TipsTb.Text = text;
            if (Application.Current.MainWindow.IsVisible)
            {
                UpdatePosition();
                Show();
            }
        }
        catch (Exception exception)
        {
            LogHelper.LogError("ShowTips Error: " + exception.Message);
        }
    }

    private void OnStateChanged(object sender, EventArgs e)
    {
        try
        {
            // Minimizing hides the tip whatever _isShow is. Restoring or maximizing repositions
            // and shows it only if a tip is active.
            if (Application.Current.MainWindow.WindowState == WindowState.Minimized)
            {
                Owner = null;
                Hide();
            }
            else
            {
                if (!_isShow)
                {
                    return;
                }

                UpdatePosition();
                Show();
                Owner = FXService.Instance.GetTopWnd();
            }
        }
        catch (Exception exception)
        {
            LogHelper.LogError("OnStateChanged Error: " + exception.Message);
        }
    }

    private void OnLocationChanged(object sender, EventArgs e)
    {
        try
        {
            UpdatePosition();
        }
        catch (Exception exception)
        {
            LogHelper.LogError("OnLocationChanged Error: " + exception.Message);
        }
    }

    public void UpdatePosition()
    {
        var point = _entryLayout.PointToScreen(new Point(0, 0));
        var dpiFromVisual = DPIHelper.GetDpiFromVisual(_entryLayout);
        // Clamped to at least 1, so a zero or fractional result cannot divide by zero or scale the
        // coordinates up.
        dpiFromVisual = Math.Max(1, dpiFromVisual);
        // Centres the tip 12 units right of the anchor's left edge and sets its top to the
        // anchor's top plus the tip's own height plus 7. For example, point (1200, 300) with 1.5
        // gives (800, 200), and a 200 by 40 tip lands at left 712, top 247.
        var left = (point.X / dpiFromVisual) + 12 - (ActualWidth / 2);
        var top = (point.Y / dpiFromVisual) + ActualHeight + 7;
        Left = left;
        Top = top;
    }

    private void Close_OnClick(object sender, RoutedEventArgs e)
    {
        MainViewModel.Instance.CloseTipsWindow();
    }

    public void CloseTips()
    {
        _isShow = false;
        // Detaches the main-window handlers so those events no longer call into this closed
        // window.
        Application.Current.MainWindow.LocationChanged -= OnLocationChanged;
        Application.Current.MainWindow.StateChanged -= OnStateChanged;
        Application.Current.MainWindow.IsVisibleChanged -= OnIsVisibleChanged;
        Application.Current.MainWindow.SizeChanged -= OnMainWindowSizeChanged;
        Owner = null;
        Close();
    }

    public void UpdateVisible(int liveWindowMode)
    {
        try
        {
            // Mode 2 hides an active tip and any other mode shows it. Neither branch repositions
            // the tip or checks the main window.
            if (liveWindowMode == 2)
            {
                if (_isShow)
                {
                    Hide();
                }
            }
            else
            {
                if (_isShow)
                {
                    Show();
                }
            }
        }
        catch (Exception exception)
        {
            LogHelper.LogError("UpdateVisible Error: " + exception.Message);
        }
    }
}
