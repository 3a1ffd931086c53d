/*
 * Converts RegistryHive values to and from JSON strings so configuration can name hives as text.
 * Read accepts either the full HKEY_ name or the bare enum name, ignoring case. Write always emits
 * the HKEY_ form, so "currentuser" read in is written back as "HKEY_CURRENT_USER".
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Win32;

namespace Zenterix.GameAcceleratorProxy.Models
{
    public sealed class RegistryHiveJsonConverter : JsonConverter<RegistryHive>
    {
        public override RegistryHive Read(
            ref Utf8JsonReader reader,
            Type typeToConvert,
            JsonSerializerOptions options)
        {
            // Numbers are rejected even though RegistryHive is an enum, so a hive given as an
            // integer fails deserialization.
            if (reader.TokenType != JsonTokenType.String)
                throw new JsonException("eRegTopNode 必须是字符串。");

            var value = reader.GetString();

            // Invariant uppercasing keeps matching independent of the user's locale. A JSON null
            // gives a null value, which falls to the throwing arm with an empty name in the
            // message.
            return value?.ToUpperInvariant() switch
            {
                "HKEY_CLASSES_ROOT" or "CLASSESROOT" => RegistryHive.ClassesRoot,
                "HKEY_CURRENT_USER" or "CURRENTUSER" => RegistryHive.CurrentUser,
                "HKEY_LOCAL_MACHINE" or "LOCALMACHINE" => RegistryHive.LocalMachine,
                "HKEY_USERS" or "USERS" => RegistryHive.Users,
                "HKEY_PERFORMANCE_DATA" or "PERFORMANCEDATA" => RegistryHive.PerformanceData,
                "HKEY_CURRENT_CONFIG" or "CURRENTCONFIG" => RegistryHive.CurrentConfig,

                _ => throw new JsonException($"不支持的注册表根节点：{value}")
            };
        }

        public override void Write(
            Utf8JsonWriter writer,
            RegistryHive value,
            JsonSerializerOptions options)
        {
            // Any enum value outside these six, such as an integer cast to RegistryHive, throws
            // instead of being written.
            string hiveName = value switch
            {
                RegistryHive.ClassesRoot => "HKEY_CLASSES_ROOT",
                RegistryHive.CurrentUser => "HKEY_CURRENT_USER",
                RegistryHive.LocalMachine => "HKEY_LOCAL_MACHINE",
                RegistryHive.Users => "HKEY_USERS",
                RegistryHive.PerformanceData => "HKEY_PERFORMANCE_DATA",
                RegistryHive.CurrentConfig => "HKEY_CURRENT_CONFIG",

                _ => throw new JsonException($"不支持的 RegistryHive：{value}")
            };

            writer.WriteStringValue(hiveName);
        }
    }
}
