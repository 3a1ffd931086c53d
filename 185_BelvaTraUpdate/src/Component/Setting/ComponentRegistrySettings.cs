/*
 * Points the inherited registry settings at one key per component: setting ComponentName rebuilds
 * RegistryKey under a fixed HKEY_CURRENT_USER path.
 */
using System.IO;

namespace BelvaTra.Update.Component.Setting
{
    public class ComponentRegistrySettings : RegistrySettings
    {
        private const string ComponentRegistryRootDir = "HKEY_CURRENT_USER\\Software\\ZenterixPcSpeed\\Components";
        private string _componentName;
        public string ComponentName
        {
            get => _componentName;
            set
            {
                _componentName = value;
                // Path.Join uses the backslash separator on Windows, which matches the separator
                // in registry paths.
                RegistryKey = Path.Join(ComponentRegistryRootDir,ComponentName);
            } 
        }
    }
}
