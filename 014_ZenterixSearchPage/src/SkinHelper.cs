/*
 * Holds a single static, settable flag, bDarkSkin, which defaults to true.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.SearchPage
{
    public class SkinHelper
    {
        public SkinHelper()
        {

        }

        #region Static

        public static bool bDarkSkin { get; set; } = true;

        #endregion
    }
}
