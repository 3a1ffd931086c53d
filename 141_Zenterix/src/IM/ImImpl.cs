/*
 * Component entry point for the IM feature. CreateInstance lazily builds one shared ImImpl, and
 * each CreateUIElement call adds a new EntryControl to the given children collection.
 */
using System.Windows;
using System.Windows.Controls;

using Zenterix.IM.ViewModel;
using Zenterix.Component;

namespace Zenterix.IM
{
    public class ImImpl : IZenterixComponent
    {        
        private static ImImpl _imImpl = null;
        public static IZenterixComponent CreateInstance() 
        {
            if (null == _imImpl)
            {
                _imImpl = new ImImpl();
            }

            return _imImpl;
        }

        public override void CreateUIElement(UIElementCollection parent)
        {
            parent.Add(new EntryControl());
        }
    }
}
