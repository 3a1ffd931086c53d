/*
 * Finds the first visual descendant of type T by depth-first search, returning null when there is
 * none.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Zenterix.Association.Func
{
    class VisualHelper
    {
        public static T GetVisualChild<T>(DependencyObject parent) where T : Visual
        {
            T child = default(T);
            try
            {
                int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
                for (int i = 0; i < numVisuals; i++)
                {
                    Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                    child = v as T;
                    if (child != null)
                    {
                        break;
                    }
                    // Each child's whole subtree is searched before the next sibling, so a deep
                    // match under an earlier child wins over a direct later child.
                    child = GetVisualChild<T>(v);
                    if (child != null)
                    {
                        break;
                    }
                }
            }catch(Exception) { }
            return child;
        }
    }
}
