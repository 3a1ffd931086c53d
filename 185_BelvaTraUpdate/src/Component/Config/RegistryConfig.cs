/*
 * Keeps a component's update record as a plain string value named "UpdateRecord", under the
 * registry key that ComponentRegistrySettings builds from ComponentName.
 */
using BelvaTra.Update.Component.Setting;

namespace BelvaTra.Update.Component.Config
{
    public class RegistryConfig
    {
        private const string UpdateRecordKey = "UpdateRecord";
        
        private readonly ComponentRegistrySettings _registrySettings = new ComponentRegistrySettings();

        /// <summary>
        /// Set this before any read or write, because setting it is what points the settings at
        /// this component's key.
        /// </summary>
        public string ComponentName
        {
            get => _registrySettings.ComponentName;
            set => _registrySettings.ComponentName = value;
        }

        public string GetUpdateRecord()
        {
            return _registrySettings.GetString(UpdateRecordKey);
        }

        public void SetUpdateRecord(string newRecord)
        {
            _registrySettings.SetString(UpdateRecordKey,newRecord);
        }

    }
}
