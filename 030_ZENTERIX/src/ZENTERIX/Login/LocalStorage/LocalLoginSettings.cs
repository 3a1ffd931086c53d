using System;
using System.Collections.ObjectModel;
using System.Linq;
using Zenterix.Login.Procedure.EventHandler.EventArgs;
using Zenterix.Login.xml;
using Wup.Jce;

namespace Zenterix.Login.LocalStorage
{
    public class LocalLoginRecord
    {
        public string UserAccount { get; set; } = "";
        public string Password { get; set; } = "";
        public string PhotoUrl { get; set; } = "";
    }

    /// <summary>An entry of the login window's record list (vLoginRecords); nothing reads one yet.</summary>
    public class RecordItem
    {
    }

    /// <summary>
    /// The saved logins of the session login: kept in the module's own store (XmlFunc, a Jce
    /// LocalLoginModule), so the older login window and this one read the same accounts.
    /// </summary>
    public class LocalLoginSettings
    {
        public static LocalLoginSettings Instance { get; } = new LocalLoginSettings();

        private const int MaxRecords = 10;

        public bool AutoLogin { get; set; } = true;
        public ulong AutoLoginUid { get; set; }
        public string LoginType { get; set; } = "";
        public string LastSuccessLoginType { get; set; } = "";
        public ObservableCollection<LocalLoginRecord> vItems { get; set; } = new ObservableCollection<LocalLoginRecord>();

        public void Load()
        {
            var xml = new XmlFunc();
            if (!xml.InitializeLoginSetting())
            {
                return;
            }

            var module = xml.LoginSetting;
            AutoLogin = module.AutoLogin;
            AutoLoginUid = module.AutoLoginUid;
            LoginType = module.LoginType ?? "";
            LastSuccessLoginType = module.LastSuccessLoginType ?? "";
            vItems = new ObservableCollection<LocalLoginRecord>(module.vItems.Select(r => new LocalLoginRecord
            {
                UserAccount = r.UserAccout ?? "",
                Password = r.PassWord ?? "",
                PhotoUrl = r.PhotoUrl ?? ""
            }));
        }

        public bool Save()
        {
            var module = new Zenterix.Login.LocalProtocol.LocalLoginModule
            {
                AutoLogin = AutoLogin,
                AutoLoginUid = AutoLoginUid,
                LoginType = LoginType ?? "",
                LastSuccessLoginType = LastSuccessLoginType ?? "",
                vItems = new ObservableCollection<Zenterix.Login.LocalProtocol.LocalLoginRecord>(vItems.Select(r =>
                    new Zenterix.Login.LocalProtocol.LocalLoginRecord
                    {
                        UserAccout = r.UserAccount,
                        PassWord = r.Password,
                        PhotoUrl = r.PhotoUrl
                    }))
            };
            var os = new JceOutputStream();
            module.WriteTo(os);
            return new XmlFunc().SaveToXmlFile(System.Convert.ToBase64String(os.toByteArray()));
        }

        public bool CanAutoLogin()
        {
            return AutoLogin && AutoLoginUid != 0 && !string.IsNullOrEmpty(LoginType);
        }

        public void SetAutoLogin(bool autoLogin)
        {
            AutoLogin = autoLogin;
        }

        /// <summary>The uid and login type by which the next start logs in again.</summary>
        public void UpdateLoginSettings(CallLoginSuccessArgs args)
        {
            AutoLoginUid = (ulong)args.Uid;
            LoginType = args.LoginType ?? "";
            LastSuccessLoginType = LoginType;
        }

        /// <summary>The account goes to the top of the list, once; the oldest drops beyond ten, as the older login window keeps them.</summary>
        public void UpdateLoginRecord(LocalLoginRecord record)
        {
            if (string.IsNullOrEmpty(record?.UserAccount))
            {
                return;
            }

            var old = vItems.FirstOrDefault(r => r.UserAccount == record.UserAccount);
            if (old != null)
            {
                vItems.Remove(old);
            }
            else if (vItems.Count >= MaxRecords)
            {
                vItems.RemoveAt(vItems.Count - 1);
            }

            vItems.Insert(0, record);
        }

        /// <summary>After a logout the next start does not log in again; the accounts stay.</summary>
        public static void ResetAutoLoginSettings()
        {
            Instance.AutoLoginUid = 0;
            Instance.LoginType = "";
            Instance.Save();
        }
    }
}
