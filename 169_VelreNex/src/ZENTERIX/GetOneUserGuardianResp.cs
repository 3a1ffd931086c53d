/*
 * Defines two Jce structs: GetOneUserGuardianReq, a request carrying a nested UserId at tag 0 and
 * lPid at tag 1, and GuardPresenterInfo, seven fields under tags 0 to 6. Both write and read
 * fields in tag order, read every tag as optional, and implement Display, which hands each field
 * with its name to a JceDisplayer bound to the given StringBuilder and level.
 */
using System.Text;
using Wup;
using Wup.Jce;


namespace ZENTERIX
{
    public sealed class GetOneUserGuardianReq : JceStruct
    {
        /// <summary>
        /// tUid has no initializer, so it stays null until set or read from tag 0.
        /// </summary>
        public UserId tUid { get; set; }

        long _lPid = 0;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUid, 0);
            _os.Write(lPid, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The result of reading tag 0 is cast to UserId, which throws InvalidCastException if
            // another type comes back.
            this.tUid = (UserId)_is.Read(tUid, 0, false);
            this.lPid = (long)_is.Read(this.lPid, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            // Display<UserId> hands the nested struct to the displayer, while lPid uses the plain
            // overload.
            _ds.Display<UserId>(tUid, "tUid");
            _ds.Display(lPid, "lPid");
        }
    }



    public sealed class GuardPresenterInfo : JceStruct
    {
        /// <summary>
        /// Every backing field starts at 0 or an empty string, so a fresh instance writes defined
        /// values at all seven tags.
        /// </summary>
        long _lUid = 0;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        string _sNick = "";
        public string sNick
        {
            get { return _sNick; }
            set { _sNick = value; }
        }
        int _iLevel = 0;
        public int iLevel
        {
            get { return _iLevel; }
            set { _iLevel = value; }
        }
        long _lEndTime = 0;
        public long lEndTime
        {
            get { return _lEndTime; }
            set { _lEndTime = value; }
        }
        int _iUseMonth = 0;
        public int iUseMonth
        {
            get { return _iUseMonth; }
            set { _iUseMonth = value; }
        }
        int _iLeftMonth = 0;
        public int iLeftMonth
        {
            get { return _iLeftMonth; }
            set { _iLeftMonth = value; }
        }
        long _lPid = 0;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNick, 1, false);
            _os.Write(iLevel, 2);
            _os.Write(lEndTime, 3);
            _os.Write(iUseMonth, 4);
            _os.Write(iLeftMonth, 5);
            _os.Write(lPid, 6);
        }
        /// <summary>
        /// All seven tags are optional, and each result is cast back to the field's type, matching
        /// the types written in WriteTo.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = (long)_is.Read(this.lUid, 0, false);
            this.sNick = (string)_is.Read(this.sNick, 1, false);
            this.iLevel = (int)_is.Read(this.iLevel, 2, false);
            this.lEndTime = (long)_is.Read(this.lEndTime, 3, false);
            this.iUseMonth = (int)_is.Read(this.iUseMonth, 4, false);
            this.iLeftMonth = (int)_is.Read(this.iLeftMonth, 5, false);
            this.lPid = (long)_is.Read(this.lPid, 6, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(sNick, "sNick");
            _ds.Display(iLevel, "iLevel");
            _ds.Display(lEndTime, "lEndTime");
            _ds.Display(iUseMonth, "iUseMonth");
            _ds.Display(iLeftMonth, "iLeftMonth");
            _ds.Display(lPid, "lPid");
        }
    }

}; // namespace ZENTERIX
