using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ZENROLIX.MsgBox.ViewModel
{
    /// <summary>
    /// The IM's prompt window: title, text and the OK/Cancel buttons, bound to MessageBoxVM, which
    /// fills it before ShowWnd. ShowWnd returns true for OK.
    /// </summary>
    public class MessageBoxWnd : Window
    {
        public MessageBoxWnd()
        {
            DataContext = MessageBoxVM.Instance;
            WindowStyle = WindowStyle.ToolWindow;
            ResizeMode = ResizeMode.NoResize;
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            SetBinding(TitleProperty, new Binding("sTitleText"));

            var text = new TextBlock() { TextWrapping = TextWrapping.Wrap, MaxWidth = 320, Margin = new Thickness(20) };
            text.SetBinding(TextBlock.TextProperty, new Binding("sContentText"));
            var ok = new Button() { MinWidth = 80, Margin = new Thickness(6), IsDefault = true };
            ok.SetBinding(ContentProperty, new Binding("sOkText"));
            ok.SetBinding(VisibilityProperty, new Binding("bOkVisible") { Converter = new BooleanToVisibilityConverter() });
            ok.Click += (s, e) => DialogResult = true;
            var cancel = new Button() { MinWidth = 80, Margin = new Thickness(6), IsCancel = true };
            cancel.SetBinding(ContentProperty, new Binding("sCancelText"));
            cancel.SetBinding(VisibilityProperty, new Binding("bCancelVisible") { Converter = new BooleanToVisibilityConverter() });
            cancel.Click += (s, e) => DialogResult = false;

            var buttons = new StackPanel() { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center, Margin = new Thickness(0, 0, 0, 12) };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            var root = new StackPanel();
            root.Children.Add(text);
            root.Children.Add(buttons);
            Content = root;
        }

        public bool? ShowWnd(MsgBoxOption option)
        {
            Topmost = true;
            return ShowDialog() == true;
        }
    }
}
