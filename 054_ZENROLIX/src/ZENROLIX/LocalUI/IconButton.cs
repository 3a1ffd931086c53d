using System.Windows;
using System.Windows.Controls;

namespace ZENROLIX.LocalUI
{
    /// <summary>
    /// An image button whose look comes from the theme style keyed to this type.
    /// </summary>
    public class IconButton : Button
    {
        static IconButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton), new FrameworkPropertyMetadata(typeof(IconButton)));
        }
    }
}
