/*
 * A plain control with no members of its own, whose static constructor only redirects
 * default-style lookup to its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZENROLIX.LocalUI
{
    public class MasterTagBase : Control
    {
        static MasterTagBase()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MasterTagBase), new FrameworkPropertyMetadata(typeof(MasterTagBase)));
        }
    }
}
