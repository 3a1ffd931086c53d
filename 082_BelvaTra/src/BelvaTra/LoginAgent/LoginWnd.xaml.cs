/*
 * Ties the login window to the shared LoginVM singleton, which serves as its DataContext and gets
 * a reference to the window. On load, it can switch the window's HWND to software-only rendering
 * when the FX service flag asks for it. Both the close button and HandleLoginSuccess close the
 * window and then clear the view model. Every handler and helper swallows its own exceptions.
 */
using BelvaTra.Plugin;
using BelvaTra.LoginAgent.ViewModel;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
namespace BelvaTra.LoginAgent;

/// <summary>
/// LoginWnd.xaml 的交互逻辑
/// </summary>
public partial class LoginWnd : SWWindow
{
    internal bool bLoadAccountFrame;
    internal bool bLoadMobileFrame;
    internal bool bLoadRegisterFrame;

    public LoginWnd()
    {
        InitializeComponent();
        Loaded += LoginWnd_Loaded;
        DataContext = LoginVM.Instance;
        LoginVM.Instance.loginWnd = this;
    }
    private void LoginWnd_Loaded(object sender, RoutedEventArgs e)
    {
        try
        {
            // This runs in Loaded because the window's HwndSource and its CompositionTarget exist
            // only once the window has been shown.
            if (FXService.Instance!.bUseSoftwareRenderMode)
            {
                if (PresentationSource.FromVisual(this) is HwndSource hwndSource)
                {
                    if (hwndSource.CompositionTarget is HwndTarget hwndTarget)
                    {
                        hwndTarget.RenderMode = RenderMode.SoftwareOnly;
                    }
                }
            }
        }
        catch { }
    }
    private void OnLButtonDown(object sender, MouseButtonEventArgs e)
    {
        try
        {
            // DragMove throws when the left mouse button is not pressed; the empty catch ignores
            // that.
            DragMove();
        }
        catch { }
    }
    private void WndClose_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            Close();
            LoginVM.Instance.Clear();
        }
        catch { }
    }
    internal void SetWarningDesc(string sDesc)
    {
        try
        {
            LoginVM.Instance.sWarningDesc = sDesc;
        }
        catch { }
    }
    /// <summary>
    /// Takes the same close-then-clear steps as WndClose_Click, but passes them to
    /// Helper.InvokeOnUIAsync instead of running them inline.
    /// </summary>
    internal void HandleLoginSuccess()
    {
        try
        {
            var dataContext = LoginVM.Instance;
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    Close();
                    dataContext.Clear();
                }
                catch { }
            });
        }
        catch { }
    }
}
