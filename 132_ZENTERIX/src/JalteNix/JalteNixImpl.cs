/*
 * Hands out one shared component instance and, on the first CreateUIElement call, builds the
 * single JalteNixLayout and attaches it to the supplied element collection.
 */
using System.Windows.Controls;
using Zenterix.Component;

namespace Zenterix.JalteNix
{
    public class JalteNixImpl : IZenterixComponent
    {
        private static JalteNixImpl _impl;
        /// <summary>
        /// Static, so once any instance has built the layout, later CreateUIElement calls add
        /// nothing, even when given a different parent collection.
        /// </summary>
        private static JalteNixLayout _layout;

        /// <summary>
        /// 创建实例
        /// </summary>
        /// <returns></returns>
        public static JalteNixImpl CreateInstance()
        {
            return _impl ?? (_impl = new JalteNixImpl());
        }

        /// <summary>
        /// 创建界面
        /// </summary>
        /// <param name="parent"></param>
        public override void CreateUIElement(UIElementCollection parent)
        {
            if (_layout != null) return;
            _layout = new JalteNixLayout();
            parent.Add(_layout);
        }
    }
}
