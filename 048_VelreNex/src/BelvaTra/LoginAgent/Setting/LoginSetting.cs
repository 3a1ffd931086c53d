using System;
using System.Collections.Generic;
using BelvaTra.LocalStorage.Settings;
using Wup.Jce;

namespace BelvaTra.LoginAgent.Setting
{
    /// <summary>
    /// The login options and the accounts signed in with, kept in the config folder. A login shown
    /// for another process (cross state) reads them but never resumes a stored login.
    /// </summary>
    public class LoginSetting : JceSettingStruct
    {
        private static readonly Lazy<LoginSetting> lazy = new Lazy<LoginSetting>(() =>
        {
            var setting = new LoginSetting();
            setting.Load();
            return setting;
        });

        public static LoginSetting Instance => lazy.Value;

        private readonly object m_lock = new object();
        private bool m_bCross;

        public bool AutoLoginV2 { get; set; } = true;
        public bool Remember { get; set; } = true;
        public bool AutoAgree { get; set; }
        public long AutoLoginUid { get; set; }
        public string LoginType { get; set; } = "";
        public List<LocalLoginRecord> Records { get; set; } = new List<LocalLoginRecord>();

        public LoginSetting()
        {
            ModuleName = "BelvaTra";
            ConfigName = "Login";
            SettingName = "LoginSetting";
        }

        public void SetCrossState(bool bCross)
        {
            m_bCross = bCross;
        }

        public bool CanAutoLogin()
        {
            return !m_bCross && AutoLoginV2 && AutoLoginUid > 0;
        }

        public void ResetAutoLogin()
        {
            AutoLoginUid = 0;
            LoginType = "";
            Save();
        }

        /// <summary>Puts the account first, replacing its older record; done runs once it is in.</summary>
        public void UpdateLoginRecord(long lUid, string loginType, LocalLoginRecord record, Action done)
        {
            record.lUid = lUid;
            record.LoginType = loginType;
            lock (m_lock)
            {
                if (!string.IsNullOrEmpty(record.UserAccount))
                {
                    int index = FindUserAccountIndex(record.UserAccount);
                    if (index >= 0)
                        Records.RemoveAt(index);
                    Records.Insert(0, record);
                }
            }
            done?.Invoke();
        }

        public int FindUserAccountIndex(string account)
        {
            lock (m_lock)
            {
                return Records.FindIndex(r => r.UserAccount == account);
            }
        }

        public void RemoveRecord(string account)
        {
            lock (m_lock)
            {
                Records.RemoveAll(r => r.UserAccount == account);
            }
        }

        public override void ReadFrom(JceInputStream _is)
        {
            AutoLoginV2 = _is.Read(AutoLoginV2, 0, false);
            Remember = _is.Read(Remember, 1, false);
            AutoAgree = _is.Read(AutoAgree, 2, false);
            AutoLoginUid = _is.Read(AutoLoginUid, 3, false);
            LoginType = _is.Read(LoginType, 4, false);
            Records = _is.Read(Records, 5, false) ?? new List<LocalLoginRecord>();
        }

        public override void WriteTo(JceOutputStream _os)
        {
            lock (m_lock)
            {
                _os.Write(AutoLoginV2, 0);
                _os.Write(Remember, 1);
                _os.Write(AutoAgree, 2);
                _os.Write(AutoLoginUid, 3);
                _os.Write(LoginType, 4);
                _os.Write(Records, 5);
            }
        }
    }
}
