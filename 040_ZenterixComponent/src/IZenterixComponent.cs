/*
 * Base class whose start, stop and UI-creation methods are no-ops and whose CreatePage returns
 * null by default, plus a settable static function that returns a component for a string.
 */
using System;
using System.Windows.Controls;

namespace Zenterix.Component
{
    public class IZenterixComponent
    {
        public virtual void Start()
        {
        }
        public virtual void Stop()
        {
        }
        public virtual void CreateUIElement(UIElementCollection parent)
        {
        }
        public virtual void CreateUIElement(UIElementCollection parent, string sKey)
        {
        }
        public virtual Page CreatePage()
        {
            return null;
        }

        /// <summary>
        /// Null until assigned, so invoking it unset throws NullReferenceException.
        /// </summary>
        public static Func<string, IZenterixComponent> GetComAction { get; set; }


    }
}
