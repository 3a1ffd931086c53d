using Wup.Jce;

namespace BelvaTra.LoginAgent.Setting
{
    /// <summary>
    /// One account the login window offers again: the name typed, the password when "remember" was
    /// set, and the uid and login type it signed in with.
    /// </summary>
    public class LocalLoginRecord : JceStruct
    {
        public string UserAccount { get; set; } = "";
        public string Password { get; set; } = "";
        public long lUid { get; set; }
        public string LoginType { get; set; } = "";

        /// <summary>What the account box shows for the record where no item template is given.</summary>
        public override string ToString()
        {
            return UserAccount;
        }

        public override void ReadFrom(JceInputStream _is)
        {
            UserAccount = _is.Read(UserAccount, 0, false);
            Password = _is.Read(Password, 1, false);
            lUid = _is.Read(lUid, 2, false);
            LoginType = _is.Read(LoginType, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(UserAccount, 0);
            _os.Write(Password, 1);
            _os.Write(lUid, 2);
            _os.Write(LoginType, 3);
        }
    }
}
