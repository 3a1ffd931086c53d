/*
 * Carries a sender's profile as a Jce struct of nine fields at tags 0 to 8: two long ids, a
 * nickname, a gender code, an avatar URL, a noble level, a nested NobleLevelInfo and two more
 * strings. WriteTo, ReadFrom and Display walk the fields in the same tag order. The nested
 * NobleLevelInfo at tag 6 is written and read through its own methods. Only tNobleLevelInfo lacks
 * an initializer; every other field starts as 0 or an empty string.
 */
using Wup.Jce;
using System.Text;


namespace ZENTERIX
{
    /// <summary>
    /// 发送人信息
    /// </summary>
    public sealed class SenderInfo : JceStruct{

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lImid, 1);
            _os.Write(sNickName, 2, true);
            _os.Write(iGender, 3);
            _os.Write(sAvatarUrl, 4, true);
            _os.Write(iNobleLevel, 5);
            _os.Write(tNobleLevelInfo, 6);
            // sGuid and sZenteRixUA sit at tags 7 and 8, after the nested struct, so adding a
            // field after tag 8 leaves every existing tag where it is.
            _os.Write(sGuid, 7, true);
            _os.Write(sZenteRixUA, 8, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Reads are optional per tag. On a fresh instance, an absent tNobleLevelInfo leaves
            // the property null, while absent scalars read back as 0 or an empty string.
            this.lUid = _is.Read(this.lUid, 0, false);
            this.lImid = _is.Read(this.lImid, 1, false);
            this.sNickName = _is.Read(this.sNickName, 2, false);
            this.iGender = _is.Read(this.iGender, 3, false);
            this.sAvatarUrl = _is.Read(this.sAvatarUrl, 4, false);
            this.iNobleLevel = _is.Read(this.iNobleLevel, 5, false);
            this.tNobleLevelInfo = _is.Read<NobleLevelInfo>(this.tNobleLevelInfo, 6, false);
            this.sGuid = _is.Read(this.sGuid, 7, false);
            this.sZenteRixUA = _is.Read(this.sZenteRixUA, 8, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.lImid, "lImid");
            _ds.Display(this.sNickName, "sNickName");
            _ds.Display(this.iGender, "iGender");
            _ds.Display(this.sAvatarUrl, "sAvatarUrl");
            _ds.Display(this.iNobleLevel, "iNobleLevel");
            _ds.Display(this.tNobleLevelInfo, "tNobleLevelInfo");
            _ds.Display(this.sGuid, "sGuid");
            _ds.Display(this.sZenteRixUA, "sZenteRixUA");
        }

        private long _lUid = 0;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        private long _lImid = 0;
        public long lImid
        {
            get { return _lImid; }
            set { _lImid = value; }
        }

        private string _sNickName = "";
        public string sNickName
        {
            get { return _sNickName; }
            set { _sNickName = value; }
        }

        private int _iGender = 0;
        public int iGender
        {
            get { return _iGender; }
            set { _iGender = value; }
        }

        private string _sAvatarUrl = "";
        public string sAvatarUrl
        {
            get { return _sAvatarUrl; }
            set { _sAvatarUrl = value; }
        }

        private int _iNobleLevel = 0;
        public int iNobleLevel
        {
            get { return _iNobleLevel; }
            set { _iNobleLevel = value; }
        }

        /// <summary>
        /// Starts null, and WriteTo and Display receive whatever value it holds at the time.
        /// </summary>
        public NobleLevelInfo tNobleLevelInfo { get; set; }

        private string _sGuid = "";
        public string sGuid
        {
            get { return _sGuid; }
            set { _sGuid = value; }
        }

        private string _sZenteRixUA = "";
        public string sZenteRixUA
        {
            get { return _sZenteRixUA; }
            set { _sZenteRixUA = value; }
        }
    }
}
