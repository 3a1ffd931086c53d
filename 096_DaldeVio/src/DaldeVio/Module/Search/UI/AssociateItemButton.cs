/*
 * Button whose static constructor re-keys its default style, so WPF uses a style defined for
 * AssociateItemButton rather than Button's.
 */
using System.Windows;
using System.Windows.Controls;

namespace DaldeVio.Module.Search.UI
{
    public class AssociateItemButton : Button
    {
        static AssociateItemButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AssociateItemButton), new FrameworkPropertyMetadata(typeof(AssociateItemButton)));
        }

        public AssociateItemButton()
        {
        }
    }
}
