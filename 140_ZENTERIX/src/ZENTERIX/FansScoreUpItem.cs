/*
 * Carries one user's score entry: a user id, nickname, logo, score, badge, noble and user levels,
 * a nested NobleLevelInfo and iCustomBadgeFlag, on Jce tags 0 to 8. The int iNobleLevel at tag 5
 * and the NobleLevelInfo at tag 7 are separate fields, and the code keeps no link between them, so
 * each must be set and read on its own. The #nullable disable directive turns off nullable
 * annotations for the class, so the null default of tNobleLevel raises no warning.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;
}
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    #nullable disable
    public sealed class FansScoreUpItem : JceStruct
    {
        /// <summary>
        /// Both strings start empty, every int defaults to 0 and tNobleLevel to null, so a new item
        /// written unchanged sends those values.
        /// </summary>
        private string _sNickName = "";
        private string _sLogo = "";
        private long _lUid;
        private int _iScore;
        private int _iBadgeLevel;
        private int _iNobleLevel;
        private int _iUserLevel;
        private int _iCustomBadgeFlag;

        public long lUid
        {
            get => this._lUid;
            set => this._lUid = value;
        }

        public string sNickName
        {
            get => this._sNickName;
            set => this._sNickName = value;
        }

        public string sLogo
        {
            get => this._sLogo;
            set => this._sLogo = value;
        }

        public int iScore
        {
            get => this._iScore;
            set => this._iScore = value;
        }

        public int iBadgeLevel
        {
            get => this._iBadgeLevel;
            set => this._iBadgeLevel = value;
        }

        public int iNobleLevel
        {
            get => this._iNobleLevel;
            set => this._iNobleLevel = value;
        }

        public int iUserLevel
        {
            get => this._iUserLevel;
            set => this._iUserLevel = value;
        }

        public NobleLevelInfo tNobleLevel { get; set; }

        public int iCustomBadgeFlag
        {
            get => this._iCustomBadgeFlag;
            set => this._iCustomBadgeFlag = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.sNickName, 1, true);
            _os.Write(this.sLogo, 2, true);
            _os.Write(this.iScore, 3);
            _os.Write(this.iBadgeLevel, 4);
            _os.Write(this.iNobleLevel, 5);
            _os.Write(this.iUserLevel, 6);
            // The nested NobleLevelInfo is cast to JceStruct so that the structure overload of
            // Write is used, placing it under tag 7, between the user level and the badge flag.
            _os.Write((JceStruct)this.tNobleLevel, 7);
            _os.Write(this.iCustomBadgeFlag, 8);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sNickName = _is.Read(this.sNickName, 1, false);
            this.sLogo = _is.Read(this.sLogo, 2, false);
            this.iScore = _is.Read(this.iScore, 3, false);
            this.iBadgeLevel = _is.Read(this.iBadgeLevel, 4, false);
            this.iNobleLevel = _is.Read(this.iNobleLevel, 5, false);
            this.iUserLevel = _is.Read(this.iUserLevel, 6, false);
            // Tag 7 is read back and cast to NobleLevelInfo; if the tag is absent, the existing
            // reference, possibly null, is kept.
            this.tNobleLevel = (NobleLevelInfo)_is.Read<NobleLevelInfo>(this.tNobleLevel, 7, false);
            this.iCustomBadgeFlag = _is.Read(this.iCustomBadgeFlag, 8, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            // Display follows tag order, and the nested NobleLevelInfo goes to the generic
            // overload in the same way as in ReadFrom.
            jceDisplayer.Display(this.lUid, nameof(lUid));
            jceDisplayer.Display(this.sNickName, nameof(sNickName));
            jceDisplayer.Display(this.sLogo, nameof(sLogo));
            jceDisplayer.Display(this.iScore, nameof(iScore));
            jceDisplayer.Display(this.iBadgeLevel, nameof(iBadgeLevel));
            jceDisplayer.Display(this.iNobleLevel, nameof(iNobleLevel));
            jceDisplayer.Display(this.iUserLevel, nameof(iUserLevel));
            jceDisplayer.Display<NobleLevelInfo>(this.tNobleLevel, nameof(tNobleLevel));
            jceDisplayer.Display(this.iCustomBadgeFlag, nameof(iCustomBadgeFlag));
        }
    }
}
