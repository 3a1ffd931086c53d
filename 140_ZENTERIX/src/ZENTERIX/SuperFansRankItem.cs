/*
 * Describes one ranked user entry and moves it through Jce streams, with a nested NobleLevelInfo
 * struct at tag 6 among the scalar and string fields. WriteTo emits tags 0 to 11, ReadFrom reads
 * the same tags back into the properties, and Display prints every field by name. The three
 * methods share one field order.
 */
using Wup.Jce;

namespace ZENTERIX {
    public sealed class SuperFansRankItem : JceStruct
    {
        /// <summary>
        /// Scalar and string fields start at zero or empty. tNobleLevel is an auto-property with no
        /// initializer, so it starts as null.
        /// </summary>
        private long _lUid = 0;
        private string _sNickName = "";
        private string _sLogo = "";
        private int _iUserLevel = 0;
        private int _iRank = 0;
        private long _lScore = 0;
        private int _iSFFlag = 0;
        private int _iBadgeLevel = 0;
        private int _iCustomBadgeFlag = 0;
        private int _iSFVariety = 0;
        private int _iSFLevel = 0;

        public long lUid { get => _lUid; set => _lUid = value; }
        public string sNickName { get => _sNickName; set => _sNickName = value; }
        public string sLogo { get => _sLogo; set => _sLogo = value; }
        public int iUserLevel { get => _iUserLevel; set => _iUserLevel = value; }
        public int iRank { get => _iRank; set => _iRank = value; }
        public long lScore { get => _lScore; set => _lScore = value; }
        public NobleLevelInfo tNobleLevel { get; set; }
        public int iSFFlag { get => _iSFFlag; set => _iSFFlag = value; }
        public int iBadgeLevel { get => _iBadgeLevel; set => _iBadgeLevel = value; }
        public int iCustomBadgeFlag { get => _iCustomBadgeFlag; set => _iCustomBadgeFlag = value; }
        public int iSFVariety { get => _iSFVariety; set => _iSFVariety = value; }
        public int iSFLevel { get => _iSFLevel; set => _iSFLevel = value; }

        /// <summary>
        /// Tags run 0 to 11 in the declaration order of the properties, with the nested struct
        /// between the score and the flag fields. Adding a field means choosing a new tag rather
        /// than renumbering the existing ones.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNickName, 1, true);
            _os.Write(sLogo, 2, true);
            _os.Write(iUserLevel, 3);
            _os.Write(iRank, 4);
            _os.Write(lScore, 5);
            // The cast to JceStruct picks the overload that writes tNobleLevel as a nested struct
            // under tag 6.
            _os.Write((JceStruct)tNobleLevel, 6);
            _os.Write(iSFFlag, 7);
            _os.Write(iBadgeLevel, 8);
            _os.Write(iCustomBadgeFlag, 9);
            _os.Write(iSFVariety, 10);
            _os.Write(iSFLevel, 11);
        }

        /// <summary>
        /// All twelve tags are read as optional, each taking the field's current value as its
        /// fallback.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sNickName = _is.Read(this.sNickName, 1, false);
            this.sLogo = _is.Read(this.sLogo, 2, false);
            this.iUserLevel = _is.Read(this.iUserLevel, 3, false);
            this.iRank = _is.Read(this.iRank, 4, false);
            this.lScore = _is.Read(this.lScore, 5, false);
            // The current tNobleLevel is passed in, and the result comes back as a base type that
            // is cast to NobleLevelInfo.
            this.tNobleLevel = (NobleLevelInfo)_is.Read(this.tNobleLevel, 6, false);
            this.iSFFlag = _is.Read(this.iSFFlag, 7, false);
            this.iBadgeLevel = _is.Read(this.iBadgeLevel, 8, false);
            this.iCustomBadgeFlag = _is.Read(this.iCustomBadgeFlag, 9, false);
            this.iSFVariety = _is.Read(this.iSFVariety, 10, false);
            this.iSFLevel = _is.Read(this.iSFLevel, 11, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.sNickName, "sNickName");
            _ds.Display(this.sLogo, "sLogo");
            _ds.Display(this.iUserLevel, "iUserLevel");
            _ds.Display(this.iRank, "iRank");
            _ds.Display(this.lScore, "lScore");
            _ds.Display(this.tNobleLevel, "tNobleLevel");
            _ds.Display(this.iSFFlag, "iSFFlag");
            _ds.Display(this.iBadgeLevel, "iBadgeLevel");
            _ds.Display(this.iCustomBadgeFlag, "iCustomBadgeFlag");
            _ds.Display(this.iSFVariety, "iSFVariety");
            _ds.Display(this.iSFLevel, "iSFLevel");
        }
    }
}
