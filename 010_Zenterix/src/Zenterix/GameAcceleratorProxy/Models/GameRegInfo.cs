/*
 * Describes where a game's executable is found in the registry: the hive, the subkey path, the
 * value name (empty means the key's default value) and an optional exe name appended to the value
 * read.
 */
using System.Text.Json.Serialization;
using Microsoft.Win32;

namespace Zenterix.GameAcceleratorProxy.Models
{
    class GameRegInfo
    {
        [JsonConverter(typeof(RegistryHiveJsonConverter))]
        public RegistryHive eRegTopNode { get; set; } = RegistryHive.LocalMachine;
        public string sRegPath { get; set; } = "";
        public string sRegKey { get; set; } = "";  // "InstallDir" or ""
        public string sExeName { get; set; } = "";
    }
}
