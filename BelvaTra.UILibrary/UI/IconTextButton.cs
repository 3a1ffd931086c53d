using System.Windows;

namespace BelvaTra.UILibrary.UI
{
    /// <summary>
    /// IconButton with its content shown beside the icon.
    /// </summary>
    public class IconTextButton : IconButton
    {
        static IconTextButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconTextButton), new FrameworkPropertyMetadata(typeof(IconTextButton)));
        }
    }
}
