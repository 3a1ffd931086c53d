/*
 * Window dragged by pressing the left button anywhere on it; DragMove runs only while the button
 * is still pressed, and any exception is swallowed.
 */
using System.Windows;

namespace Zenterix.UiComponent
{
    public class MovableWindow : Window
    {
        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (System.Exception)
            {
                return;
            }
        }
    }
}
