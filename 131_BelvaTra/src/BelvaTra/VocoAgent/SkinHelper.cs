/*
 * Process-wide dark-skin flag, true until PluginImpl.UpdateSkin changes it.
 */
using System.Windows;
using System.Windows.Controls;


namespace BelvaTra.VocoAgent
{
    public class SkinHelper
    {
        public static bool bDarkSkin
        {
            get;
            set;
        } = true;
    }
}
