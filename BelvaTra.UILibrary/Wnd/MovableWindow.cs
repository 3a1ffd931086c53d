using System.Windows;
using System.Windows.Input;

namespace BelvaTra.UILibrary.Wnd
{
    /// <summary>
    /// Window that drags by a press anywhere on its body, not only the title bar.
    /// </summary>
    public class MovableWindow : Window
    {
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // DragMove throws unless the left button is still down.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                try
                {
                    DragMove();
                }
                catch (System.InvalidOperationException)
                {
                }
            }
        }
    }
}
