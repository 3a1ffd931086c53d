using System;
using System.Collections.Generic;
using System.IO;
using BelvaTra.Log;

namespace CP.MsgMgr.Login.LocalStorage
{
    public class LocalLoginRecord
    {
        public string UserAccount { get; set; } = "";
        public string Password { get; set; } = "";
    }

    /// <summary>
    /// The login records of this machine (JSON in the user's roaming folder): the last user, by
    /// whose uid and login type the next start logs in again, and the account of each uid.
    /// </summary>
    public class LocalLoginSettings
    {
        public static LocalLoginSettings Instance => _lazy.Value;
        private static Lazy<LocalLoginSettings> _lazy = new Lazy<LocalLoginSettings>(Load);

        public static string FilePath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixCloudGame", "login.json");

        public ulong AutoLoginUid { get; set; }
        public string LoginType { get; set; } = "";
        public bool Remember { get; set; } = true;
        public Dictionary<long, LocalLoginRecord> Records { get; set; } = new Dictionary<long, LocalLoginRecord>();

        public bool CanAutoLogin()
        {
            return AutoLoginUid != 0 && !string.IsNullOrEmpty(LoginType);
        }

        public void UpdateLoginRecord(long uid, string loginType, LocalLoginRecord record)
        {
            AutoLoginUid = (ulong)uid;
            LoginType = loginType ?? "";
            Records[uid] = record;
            Save();
        }

        /// <summary>After a logout the next start does not log in again.</summary>
        public void Reset()
        {
            AutoLoginUid = 0;
            LoginType = "";
            Save();
        }

        private static LocalLoginSettings Load()
        {
            try
            {
                if (File.Exists(FilePath))
                {
                    return System.Text.Json.JsonSerializer.Deserialize<LocalLoginSettings>(File.ReadAllText(FilePath)) ?? new LocalLoginSettings();
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception("load login settings failed==>" + e.Message);
            }
            return new LocalLoginSettings();
        }

        private void Save()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllText(FilePath, System.Text.Json.JsonSerializer.Serialize(this));
            }
            catch (Exception e)
            {
                Logging.Impl.Exception("save login settings failed==>" + e.Message);
            }
        }
    }
}
