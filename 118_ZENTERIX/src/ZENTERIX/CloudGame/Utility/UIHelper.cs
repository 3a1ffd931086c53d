/*
 * Moves a control into a target Grid. A control whose parent is a Grid is removed first, so it is
 * appended as the target's last child even when the target was already its parent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.CloudGame.Utility
{
    class UIHelper
    {
        public static void MakeRelationShip(Grid parent, FrameworkElement ctrl)
        {
            try
            {
                if (ctrl.Parent is Grid currentParent)
                {
                    currentParent.Children.Remove(ctrl);
                }

                // After the removal above, Parent is null for any control that sat in a Grid. The
                // else branch is reached only when the current parent is some other element.
                if (ctrl.Parent == null)
                {
                    parent.Children.Add(ctrl);
                }
                else if (ctrl.Parent != parent)
                {
                    (ctrl.Parent as Grid)?.Children.Remove(ctrl);
                    parent.Children.Add(ctrl);
                }
            }
            catch
            {
                // ignored
            }
        }
    }
}
