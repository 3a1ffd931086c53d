/*
 * Offers a static factory that returns a new Layout.SettingCtrl typed as a WPF FrameworkElement.
 */
using System.Windows;

namespace Zenterix.Setting
{
    public class Impl
    {
        /// <summary>
        /// Each call builds a separate control instance, and nothing is cached.
        /// </summary>
        public static FrameworkElement CreateCtrl()
        {
            return new Layout.SettingCtrl();
        }
    }
}
