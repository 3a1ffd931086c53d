using System;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace Zenterix.GameService.GameService.Models
{
    /// <summary>
    /// The registry place a game's detect script queries ("reg query <hive>\<path> /v <key>" and the
    /// exe it looks for), so that the install can be checked without running the script.
    /// </summary>
    internal class PCGameInstallDetectInfo
    {
        public string sGameId = "";
        public string sGameName = "";
        public string sScriptEncrypt = "";
        public string sScriptMD5 = "";
        public RegistryHive eRegTopNode = RegistryHive.LocalMachine;
        public string sRegPath = "";
        public string sOriginalRegPath = "";
        public string sRegKey = "";
        public string sExeName = "";

        private static readonly Regex RegQuery = new Regex(@"reg\s+query\s+(?:""(?<path>[^""]+)""|(?<path>[^\s""']+))\s+/v\s+(?:""(?<key>[^""]+)""|(?<key>[^\s""')]+))", RegexOptions.IgnoreCase);
        private static readonly Regex ExeName = new Regex(@"[^\\/""\s%]+\.exe", RegexOptions.IgnoreCase);

        public void AnalyzeRegKeyInfo(string scriptContent)
        {
            sRegPath = "";
            var match = RegQuery.Match(scriptContent ?? "");
            if (!match.Success)
            {
                return;
            }

            sOriginalRegPath = match.Groups["path"].Value.Trim();
            sRegKey = match.Groups["key"].Value.Trim();
            var exe = ExeName.Match(scriptContent.Substring(match.Index + match.Length));
            sExeName = exe.Success ? exe.Value : "";

            int slash = sOriginalRegPath.IndexOf('\\');
            if (slash <= 0)
            {
                return;
            }
            switch (sOriginalRegPath.Substring(0, slash).ToUpperInvariant())
            {
                case "HKLM":
                case "HKEY_LOCAL_MACHINE":
                    eRegTopNode = RegistryHive.LocalMachine;
                    break;
                case "HKCU":
                case "HKEY_CURRENT_USER":
                    eRegTopNode = RegistryHive.CurrentUser;
                    break;
                case "HKCR":
                case "HKEY_CLASSES_ROOT":
                    eRegTopNode = RegistryHive.ClassesRoot;
                    break;
                default:
                    return;
            }
            sRegPath = sOriginalRegPath.Substring(slash + 1);
        }

        /// <summary>
        /// Installed when the key holds a folder (or file) that exists, with the exe in it when the
        /// script names one. Both registry views are read, as "reg query" may land in either.
        /// </summary>
        public bool CheckGameInstalledByRegQuery()
        {
            if (string.IsNullOrWhiteSpace(sRegPath))
            {
                return false;
            }

            foreach (var view in new[] { RegistryView.Registry64, RegistryView.Registry32 })
            {
                try
                {
                    using var top = RegistryKey.OpenBaseKey(eRegTopNode, view);
                    using var key = top.OpenSubKey(sRegPath);
                    var value = key?.GetValue(sRegKey) as string;
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        continue;
                    }
                    value = value.Trim('"');
                    if (File.Exists(value))
                    {
                        return string.IsNullOrEmpty(sExeName) || value.EndsWith(sExeName, StringComparison.OrdinalIgnoreCase);
                    }
                    if (Directory.Exists(value) && (string.IsNullOrEmpty(sExeName) || File.Exists(Path.Combine(value, sExeName))))
                    {
                        return true;
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError("CheckGameInstalledByRegQuery error: " + e.Message);
                }
            }
            return false;
        }
    }
}
