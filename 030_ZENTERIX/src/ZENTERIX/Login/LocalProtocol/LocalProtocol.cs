/*
 * Jce structures for locally saved login data. LocalLoginRecord holds one account's photo URL,
 * account and password. LocalLoginModule holds the auto-login settings, the third-party profile
 * fields, the list of records and the last successful login type. In each class, ReadFrom and
 * WriteTo use the same tag number for the same field, and saved data depends on that pairing.
 */
using System.Collections.ObjectModel;
using Wup.Jce;

namespace Zenterix.Login.LocalProtocol
{
    public class LocalLoginRecord : JceStruct
    {
        public string PhotoUrl { get; set; }
        public string UserAccout { get; set; }

        public string PassWord { get; set; }

        /// <summary>
        /// Tags 0 to 2 must stay matched with WriteTo; each read passes the current value in and
        /// assigns the result back.
        /// </summary>
        override public void ReadFrom(JceInputStream _is)
        {
            this.PhotoUrl = (string)_is.Read(this.PhotoUrl, 0, false);
            this.UserAccout = (string)_is.Read(this.UserAccout, 1, false);
            this.PassWord = (string)_is.Read(this.PassWord, 2, false);
        }

        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.PhotoUrl, 0, false);
            _os.Write(this.UserAccout, 1, false);
            _os.Write(this.PassWord, 2, false);
        }
    }
    public class LocalLoginModule : JceStruct
    {
        public ulong AutoLoginUid { get; set; }
        public ObservableCollection<LocalLoginRecord> vItems { get; set; }
        /// <summary>
        /// A new module starts with AutoLogin true and empty strings until ReadFrom replaces them.
        /// </summary>
        public bool AutoLogin { get; set; } = true;
        public string LoginType { get; set; } = "";
        public string ThirdNickName { get; set; } = "";
        public string ThirdGender { get; set; } = "";
        public string ThirdLogoUrl { get; set; } = "";

        public string LastSuccessLoginType { get; set; } = "";
        override public void ReadFrom(JceInputStream _is)
        {
            AutoLogin = _is.Read(this.AutoLogin, 0, false);
            AutoLoginUid = _is.Read(this.AutoLoginUid, 1, false);
            LoginType = _is.Read(this.LoginType, 2, false);
            ThirdNickName = _is.Read(this.ThirdNickName, 3, false);
            ThirdGender = _is.Read(this.ThirdGender, 4, false);
            ThirdLogoUrl = _is.Read(this.ThirdLogoUrl, 5, false);
            // The record list sits at tag 6, between the third-party fields and tag 7. A new field
            // needs an unused tag in both methods.
            vItems = (ObservableCollection<LocalLoginRecord>)_is.Read(this.vItems, 6, false);
            LastSuccessLoginType = _is.Read(this.LastSuccessLoginType, 7, false);
        }

        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.AutoLogin, 0);
            _os.Write(this.AutoLoginUid, 1);
            _os.Write(this.LoginType, 2, false);
            _os.Write(this.ThirdNickName, 3, false);
            _os.Write(this.ThirdGender, 4, false);
            _os.Write(this.ThirdLogoUrl, 5, false);
            _os.Write(this.vItems, 6);
            _os.Write(this.LastSuccessLoginType, 7, false);
        }
    }
}
