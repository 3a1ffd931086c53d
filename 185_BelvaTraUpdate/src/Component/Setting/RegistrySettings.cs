/*
 * Typed get and set helpers over one registry key. The key's full path, including the hive name,
 * is held in RegistryKey and passed to the static Registry.SetValue and GetValue calls. Each
 * setter fixes the stored value kind: string, DWORD or QWORD.
 */
using Microsoft.Win32;

namespace BelvaTra.Update.Component.Setting
{
    public class RegistrySettings
    {
        public string RegistryKey { get; set; }

        public void SetString(string key, string value) => SetObject(key, value, RegistryValueKind.String);

        public void SetInt(string key, int value) => SetObject(key, value, RegistryValueKind.DWord);

        public void SetLong(string key, long value) => SetObject(key, value, RegistryValueKind.QWord);

        private void SetObject(string key, object value, RegistryValueKind valueKind)
        {
            Registry.SetValue(RegistryKey, key, value, valueKind);
        }

        public string GetString(string key, string defaultValue = "") =>
            GetObject<string>(key, defaultValue);

        public int GetInt(string key, int defaultValue = 0) =>
            GetObject<int>(key, defaultValue);

        public long GetLong(string key, long defaultValue = 0L) =>
            GetObject<long>(key, defaultValue);

        /// <summary>
        /// Returns defaultValue when the key or value is absent or holds another type; for example,
        /// GetInt on a value stored as a string gives 0 rather than a parsed number.
        /// </summary>
        private T GetObject<T>(string key, T defaultValue)
        {
            var result = Registry.GetValue(RegistryKey, key, defaultValue);
            if (result is T value)
            {
                return value;
            }
            return defaultValue;
        }
    }
}
