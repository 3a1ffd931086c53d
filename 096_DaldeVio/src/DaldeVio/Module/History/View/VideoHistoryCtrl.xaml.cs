/*
 * Code-behind for a video history card that only toggles a hover mask, shown while the mouse is
 * over the card and collapsed when it leaves.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System;

namespace DaldeVio.Module.History.View;

public partial class VideoHistoryCtrl : UserControl
{
    public VideoHistoryCtrl()
    {
        InitializeComponent();
    }

    private void TotalGrid_MouseEnter(object sender, MouseEventArgs e)
    {
        try
        {
            HoverMaskBorder.Visibility = Visibility.Visible;
        }
        catch (Exception exception)
        {
            // Errors while toggling the mask are logged by message and otherwise ignored.
            LogHelper.LogError(exception.Message);
        }
    }

    private void TotalGrid_MouseLeave(object sender, MouseEventArgs e)
    {
        try
        {
            HoverMaskBorder.Visibility = Visibility.Collapsed;
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception.Message);
        }
    }
}
