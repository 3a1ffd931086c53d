/*
 * Holds one entry of a fan score-up list and converts it to and from Jce tagged binary form and a
 * readable text dump. WriteTo emits the eight fields under tags 0 to 7 and ReadFrom reads them
 * back from the same tags. Display prints them by name. All three methods must list the same
 * fields, and WriteTo and ReadFrom must use matching tags.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 升分列表
    /// </summary>
    public sealed class FansScoreUpItem : JceStruct
    {
        /// <summary>
        /// The scalar and string fields start at zero or an empty string, so a newly built item
        /// holds usable values before anything is read; tNobleLevel has no initializer and stays
        /// null until it is assigned or read.
        /// </summary>
        private long _lUid = 0L;
        private string _sNickName = "";
        private string _sLogo = "";
        private int _iScore = 0;
        private int _iBadgeLevel = 0;
        private int _iNobleLevel = 0;
        private int _iUserLevel = 0;

        public long lUid { get => _lUid; set => _lUid = value; }
        public string sNickName { get => _sNickName; set => _sNickName = value; }
        public string sLogo { get => _sLogo; set => _sLogo = value; }
        public int iScore { get => _iScore; set => _iScore = value; }
        public int iBadgeLevel { get => _iBadgeLevel; set => _iBadgeLevel = value; }
        public int iNobleLevel { get => _iNobleLevel; set => _iNobleLevel = value; }
        public int iUserLevel { get => _iUserLevel; set => _iUserLevel = value; }
        public NobleLevelInfo tNobleLevel { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // The tag numbers form the wire contract, because the other side decodes by tag;
            // renumbering or reusing a tag breaks messages exchanged with it.
            _os.Write(lUid, 0);
            _os.Write(sNickName, 1, true);
            _os.Write(sLogo, 2, true);
            _os.Write(iScore, 3);
            _os.Write(iBadgeLevel, 4);
            _os.Write(iNobleLevel, 5);
            _os.Write(iUserLevel, 6);
            _os.Write(tNobleLevel, 7);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the field's current value and false, which marks the field as not
            // required; the value the read returns replaces the field.
            lUid = _is.Read(lUid, 0, false);
            sNickName = _is.Read(sNickName, 1, false);
            sLogo = _is.Read(sLogo, 2, false);
            iScore = _is.Read(iScore, 3, false);
            iBadgeLevel = _is.Read(iBadgeLevel, 4, false);
            iNobleLevel = _is.Read(iNobleLevel, 5, false);
            iUserLevel = _is.Read(iUserLevel, 6, false);
            tNobleLevel = _is.Read<NobleLevelInfo>(tNobleLevel, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.sNickName, "sNickName");
            _ds.Display(this.sLogo, "sLogo");
            _ds.Display(this.iScore, "iScore");
            _ds.Display(this.iBadgeLevel, "iBadgeLevel");
            _ds.Display(this.iNobleLevel, "iNobleLevel");
            _ds.Display(this.iUserLevel, "iUserLevel");
            _ds.Display(this.tNobleLevel, "tNobleLevel");
        }
    }
}
