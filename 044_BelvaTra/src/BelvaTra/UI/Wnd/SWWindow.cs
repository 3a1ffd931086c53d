using System.Windows;
using System.Windows.Input;

namespace BelvaTra.UI.Wnd
{
    /// <summary>
    /// Window whose own caption buttons send SystemCommands.CloseWindowCommand and
    /// MinimizeWindowCommand; subclasses decide what close and minimize do.
    /// </summary>
    public partial class SWWindow : Window
    {
        public SWWindow()
        {
            CommandBindings.Add(new CommandBinding(SystemCommands.CloseWindowCommand, (s, e) => OnCloseButtonClicked()));
            CommandBindings.Add(new CommandBinding(SystemCommands.MinimizeWindowCommand, (s, e) => OnMinimizeButtonClicked()));
        }

        protected virtual void OnCloseButtonClicked()
        {
            Close();
        }

        protected virtual void OnMinimizeButtonClicked()
        {
            WindowState = WindowState.Minimized;
        }
    }
}
