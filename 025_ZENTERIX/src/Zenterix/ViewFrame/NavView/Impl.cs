/*
 * Lazily creates one shared component object and, when asked, builds a single NavView and adds it
 * to the given parent collection. Later calls, or calls with a null parent, add nothing, and any
 * exception during creation is swallowed.
 */
using Zenterix.Component;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Threading;
using System.Windows.Controls.Primitives;


namespace Zenterix.ViewFrame.NavView
{
    public class Impl:IZenterixComponent
    {
        private static Impl _impl = null;
        public static Impl CreateInstance()
        {
            return _impl ?? (_impl = new Impl());
        }


        private static NavView _navView = null;
        public override void CreateUIElement(UIElementCollection parent)
        {
            try
            {
                if (parent != null && _navView == null)
                {
                    _navView = new NavView();
                    parent.Add(_navView);
                }
            }
            catch
            { }
        }


    }
}
