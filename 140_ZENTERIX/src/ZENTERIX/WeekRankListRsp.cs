/*
 * Defines three JCE structs that carry a ranked list over the Wup.Jce tagged binary format.
 * WeekRankListRsp holds a list of WeekRankItem entries plus counters and a string map. Each
 * WeekRankItem can hold a list of WeekRankItemDecoration entries, and each of those pairs an
 * integer with raw bytes. Every class writes its fields with WriteTo, restores them with ReadFrom
 * using the same tag numbers, and prints them with Display through a JceDisplayer. Nested structs
 * and lists are handled by the stream through their own methods, so one call on the response
 * covers the whole tree.
 */
using System.Text;
using System.Collections.Generic;
using ZENTERIX;

namespace ZENTERIX
{
    /// <summary>
    /// One ranked entry with twelve fields on tags 0 through 11. A peer decodes by these tag
    /// numbers, not by the order the fields are declared in the class.
    /// </summary>
    public sealed class WeekRankItem : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Scalar and string fields start at zero or the empty string, so a new item encodes
        /// defined values before any setter runs.
        /// </summary>
        private long _lUid = 0L;
        private string _sNickName = "";
        private int _iScore = 0;
        private int _iGuardLevel = 0;
        private int _iNobleLevel = 0;
        private string _sLogo = "";
        private int _iUserLevel = 0;
        private int _iRank = 0;
        /// <summary>
        /// There is an int score at tag 2 and a long score at tag 8. They are read and written
        /// independently, and nothing here keeps them in step.
        /// </summary>
        private long _lScore = 0L;
        private int _iSFFlag = 0;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        public string sNickName
        {
            get { return _sNickName; }
            set { _sNickName = value; }
        }
        public int iScore
        {
            get { return _iScore; }
            set { _iScore = value; }
        }
        public int iGuardLevel
        {
            get { return _iGuardLevel; }
            set { _iGuardLevel = value; }
        }
        public int iNobleLevel
        {
            get { return _iNobleLevel; }
            set { _iNobleLevel = value; }
        }
        public string sLogo
        {
            get { return _sLogo; }
            set { _sLogo = value; }
        }
        public int iUserLevel
        {
            get { return _iUserLevel; }
            set { _iUserLevel = value; }
        }
        public int iRank
        {
            get { return _iRank; }
            set { _iRank = value; }
        }
        public long lScore
        {
            get { return _lScore; }
            set { _lScore = value; }
        }
        public NobleLevelInfo tNobleLevel
        {
            get; set;
        }
        public int iSFFlag
        {
            get { return _iSFFlag; }
            set { _iSFFlag = value; }
        }
        /// <summary>
        /// Like tNobleLevel, this auto-property has no initializer and stays null until it is
        /// assigned or decoded.
        /// </summary>
        public List<WeekRankItemDecoration> vDecoration
        {
            get; set;
        }
        /// <summary>
        /// These tags must stay identical to those in ReadFrom and to the peer's definition.
        /// Renumbering or reusing a tag makes values decode into the wrong fields.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.sNickName, 1, true);
            _os.Write(this.iScore, 2);
            _os.Write(this.iGuardLevel, 3);
            _os.Write(this.iNobleLevel, 4);
            _os.Write(this.sLogo, 5, true);
            _os.Write(this.iUserLevel, 6);
            _os.Write(this.iRank, 7);
            _os.Write(this.lScore, 8);
            _os.Write(this.tNobleLevel, 9);
            _os.Write(this.iSFFlag, 10);
            _os.Write(this.vDecoration, 11);
        }
        /// <summary>
        /// Each Read gets the field's current value, its tag, and false, which in JCE marks the tag
        /// as optional. On a new item, an absent tag therefore yields the initializer's default.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sNickName = _is.Read(this.sNickName, 1, false);
            this.iScore = _is.Read(this.iScore, 2, false);
            this.iGuardLevel = _is.Read(this.iGuardLevel, 3, false);
            this.iNobleLevel = _is.Read(this.iNobleLevel, 4, false);
            this.sLogo = _is.Read(this.sLogo, 5, false);
            this.iUserLevel = _is.Read(this.iUserLevel, 6, false);
            this.iRank = _is.Read(this.iRank, 7, false);
            this.lScore = _is.Read(this.lScore, 8, false);
            this.tNobleLevel = (ZENTERIX.NobleLevelInfo)_is.Read<ZENTERIX.NobleLevelInfo>(this.tNobleLevel, 9, false);
            this.iSFFlag = _is.Read(this.iSFFlag, 10, false);
            this.vDecoration = (List<WeekRankItemDecoration>)_is.Read<List<WeekRankItemDecoration>>(this.vDecoration, 11, false);
        }
        /// <summary>
        /// Appends each field under its name to _os at nesting level _level, in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.sNickName, "sNickName");
            _ds.Display(this.iScore, "iScore");
            _ds.Display(this.iGuardLevel, "iGuardLevel");
            _ds.Display(this.iNobleLevel, "iNobleLevel");
            _ds.Display(this.sLogo, "sLogo");
            _ds.Display(this.iUserLevel, "iUserLevel");
            _ds.Display(this.iRank, "iRank");
            _ds.Display(this.lScore, "lScore");
            _ds.Display(this.tNobleLevel, "tNobleLevel");
            _ds.Display(this.iSFFlag, "iSFFlag");
            _ds.Display(this.vDecoration, "vDecoration");
        }
    }


    /// <summary>
    /// Element type of WeekRankItem's vDecoration list at tag 11. It holds an integer at tag 0 and
    /// a byte list at tag 1.
    /// </summary>
    public sealed class WeekRankItemDecoration : Wup.Jce.JceStruct
    {
        private int _iAppId = 0;
        public int iAppId
        {
            get { return _iAppId; }
            set { _iAppId = value; }
        }
        /// <summary>
        /// Carried as List&lt;byte&gt;, so the contents pass through without text decoding. The
        /// property is null until it is set or read.
        /// </summary>
        public List<byte> vData
        {
            get; set;
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iAppId, 0);
            _os.Write(this.vData, 1);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iAppId = _is.Read(this.iAppId, 0, false);
            this.vData = (List<byte>)_is.Read<List<byte>>(this.vData, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iAppId, "iAppId");
            _ds.Display(this.vData, "vData");
        }
    }


    /// <summary>
    /// Top-level struct of this file. Its tag-0 list holds the WeekRankItem entries.
    /// </summary>
    public sealed class WeekRankListRsp : Wup.Jce.JceStruct
    {
        private int _iStart = 0;
        private int _iCount = 0;
        private int _iTotal = 0;
        private long _lPid = 0L;
        /// <summary>
        /// This is the only field whose initializer is 1 rather than 0, so a new instance whose
        /// input lacks tag 6 keeps 1.
        /// </summary>
        private long _lScoreScalingFactor = 1L;
        public List<WeekRankItem> vWeekRankItem
        {
            get; set;
        }
        public int iStart
        {
            get { return _iStart; }
            set { _iStart = value; }
        }
        public int iCount
        {
            get { return _iCount; }
            set { _iCount = value; }
        }
        public int iTotal
        {
            get { return _iTotal; }
            set { _iTotal = value; }
        }
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        /// <summary>
        /// A string-to-string map at tag 5 that starts null, like the other reference-typed
        /// auto-properties.
        /// </summary>
        public Dictionary<string, string> mParam
        {
            get; set;
        }
        public long lScoreScalingFactor
        {
            get { return _lScoreScalingFactor; }
            set { _lScoreScalingFactor = value; }
        }
        /// <summary>
        /// The last tag in use is 6, so a new field would take the next unused number instead of
        /// shifting existing ones.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.vWeekRankItem, 0);
            _os.Write(this.iStart, 1);
            _os.Write(this.iCount, 2);
            _os.Write(this.iTotal, 3);
            _os.Write(this.lPid, 4);
            _os.Write(this.mParam, 5);
            _os.Write(this.lScoreScalingFactor, 6);
        }
        /// <summary>
        /// Reading tag 0 decodes every WeekRankItem and, through them, each decoration list, so one
        /// call restores the whole tree.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.vWeekRankItem = (List<WeekRankItem>)_is.Read<List<WeekRankItem>>(this.vWeekRankItem, 0, false);
            this.iStart = _is.Read(this.iStart, 1, false);
            this.iCount = _is.Read(this.iCount, 2, false);
            this.iTotal = _is.Read(this.iTotal, 3, false);
            this.lPid = _is.Read(this.lPid, 4, false);
            this.mParam = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(this.mParam, 5, false);
            this.lScoreScalingFactor = _is.Read(this.lScoreScalingFactor, 6, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.vWeekRankItem, "vWeekRankItem");
            _ds.Display(this.iStart, "iStart");
            _ds.Display(this.iCount, "iCount");
            _ds.Display(this.iTotal, "iTotal");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.mParam, "mParam");
            _ds.Display(this.lScoreScalingFactor, "lScoreScalingFactor");
        }
    }
}
