/*
 * Lazily created holder that adds the title bar view to a parent panel once.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.TitleLayout
{
    public class LayoutImpl
    {
        private static LayoutImpl _impl = null;
        public static LayoutImpl CreateInstance()
        {
            if (_impl == null)
            {
                _impl = new LayoutImpl();
            }
            return _impl;
        }

        public void CreateUIElement(System.Windows.Controls.UIElementCollection parent)
        {
            try
            {
                // _titleView is static, so only the first parent ever receives the view. It is
                // assigned before Add, so a failed Add is not retried.
                if (_titleView == null)
                {
                    _titleView = new ViewLayout();
                    parent.Add(_titleView);
                }
            }
            catch
            {

            }
        }
        static ViewLayout _titleView = null;
    }
}
