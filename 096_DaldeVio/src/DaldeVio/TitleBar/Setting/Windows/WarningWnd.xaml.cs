/*
 * Modal warning dialog with up to three optional text lines and two buttons. The choice is left in
 * bAccept for the caller to read after ShowWnd returns.
 */
using System.Windows;
using DaldeVio.TitleBar.Setting.ViewModel;
using BelvaTra;
using BelvaTra.UI;

using DaldeVio.Helpers;
using System.Windows.Automation;
using System.Windows.Shell;
using System.Windows.Controls;
using BelvaTra.Log;

namespace DaldeVio.TitleBar.Setting.Windows;

///<summary>
///WarningWnd.xaml 的交互逻辑
///</summary>
public partial class WarningWnd
{
    /// <summary>
    /// Set only by the two buttons; if ShowWnd returns early, the value from any earlier use is
    /// kept.
    /// </summary>
    public bool bAccept = false;
    public WarningWnd()
    {
        InitializeComponent();
    }

    public void ShowWnd(string text0, string text1, string text2)
    {
        // When all three texts are empty, the dialog is not shown.
        if (string.IsNullOrEmpty(text0) && string.IsNullOrEmpty(text1) && string.IsNullOrEmpty(text2) )
        {
            return;
        }

        if(!string.IsNullOrEmpty(text0))
        {
            Line0.Visibility = Visibility.Visible;
            Line0.Text = text0;            
        }

        if (!string.IsNullOrEmpty(text1))
        {
            Line1.Visibility = Visibility.Visible;
            // The second line's visibility is toggled on Line1, but its text goes into t1.
            t1.Text = text1;
        }

        if (!string.IsNullOrEmpty(text2))
        {
            Line2.Visibility = Visibility.Visible;
            Line2.Text = text2;
        }

        this.Topmost = true;
        // ShowDialog blocks until a button hides the window. Hide keeps the instance alive, so
        // bAccept can still be read afterwards.
        ShowDialog();

    }
    private void SendBtn2_Click(object sender, RoutedEventArgs e)
    {
        bAccept = false;
        Hide();
    }

    private void SendBtn1_Click(object sender, RoutedEventArgs e)
    {
        bAccept = true;
        Hide();
    }

}
