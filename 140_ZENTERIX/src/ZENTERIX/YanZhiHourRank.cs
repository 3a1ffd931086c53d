/*
 * Defines JCE structs nested four levels deep. YanZhiHourRankNotice holds a YanZhiHourRankInfo and
 * a YanZhiActivityLevelItem. The info holds two YanZhiHourRankItem rankings plus a long and an
 * int. Each ranking holds a list of YanZhiHourRankBase entries, one more such entry in
 * tCurRankBase, and two strings. Every class pairs WriteTo and ReadFrom over the same tag numbers
 * and prints itself with Display through a JceDisplayer. Decoding starts at the notice and
 * descends through its children, so the tags at every level must match the sender's.
 */
using System.Text;
using System.Collections.Generic;
using ZENTERIX;

namespace ZENTERIX
{
    /// <summary>
    /// Seven fields on tags 0 to 6: one long, one int and five strings, all starting at zero or the
    /// empty string.
    /// </summary>
    public sealed class YanZhiActivityLevelItem : Wup.Jce.JceStruct
    {
        private long _lPid = 0L;
        private string _sLevelIcon = "";
        private string _sExtern = "";
        private string _sRNUrl = "";
        private string _sLevelName = "";
        private int _iStatus = 0;
        private string _sTitle = "";
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        public string sLevelIcon
        {
            get { return _sLevelIcon; }
            set { _sLevelIcon = value; }
        }
        public string sExtern
        {
            get { return _sExtern; }
            set { _sExtern = value; }
        }
        public string sRNUrl
        {
            get { return _sRNUrl; }
            set { _sRNUrl = value; }
        }
        public string sLevelName
        {
            get { return _sLevelName; }
            set { _sLevelName = value; }
        }
        public int iStatus
        {
            get { return _iStatus; }
            set { _iStatus = value; }
        }
        public string sTitle
        {
            get { return _sTitle; }
            set { _sTitle = value; }
        }

        /// <summary>
        /// Only the five string fields get the extra true argument. The tags run 0 to 6 in
        /// declaration order and must match ReadFrom.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lPid, 0);
            _os.Write(this.sLevelIcon, 1, true);
            _os.Write(this.sExtern, 2, true);
            _os.Write(this.sRNUrl, 3, true);
            _os.Write(this.sLevelName, 4, true);
            _os.Write(this.iStatus, 5);
            _os.Write(this.sTitle, 6, true);
        }
        /// <summary>
        /// Each Read passes the current value with false, the optional flag. On a new instance, a
        /// missing tag leaves the initializer's zero or empty string.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lPid = _is.Read(this.lPid, 0, false);
            this.sLevelIcon = _is.Read(this.sLevelIcon, 1, false);
            this.sExtern = _is.Read(this.sExtern, 2, false);
            this.sRNUrl = _is.Read(this.sRNUrl, 3, false);
            this.sLevelName = _is.Read(this.sLevelName, 4, false);
            this.iStatus = _is.Read(this.iStatus, 5, false);
            this.sTitle = _is.Read(this.sTitle, 6, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.sLevelIcon, "sLevelIcon");
            _ds.Display(this.sExtern, "sExtern");
            _ds.Display(this.sRNUrl, "sRNUrl");
            _ds.Display(this.sLevelName, "sLevelName");
            _ds.Display(this.iStatus, "iStatus");
            _ds.Display(this.sTitle, "sTitle");
        }
    }


    /// <summary>
    /// One ranked participant with nine fields on tags 0 to 8: three longs, three ints and three
    /// strings.
    /// </summary>
    public sealed class YanZhiHourRankBase : Wup.Jce.JceStruct
    {
        private long _lPid = 0L;
        private long _lScore = 0L;
        private int _iRank = 0;
        private string _sNick = "";
        private string _sAvatarUrl = "";
        private int _iIsLive = 0;
        private string _sAction = "";
        /// <summary>
        /// lScore and lScoreChange are stored independently, and nothing in this class derives one
        /// from the other.
        /// </summary>
        private long _lScoreChange = 0L;
        private int _iIsInTopRank = 0;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        public long lScore
        {
            get { return _lScore; }
            set { _lScore = value; }
        }
        public int iRank
        {
            get { return _iRank; }
            set { _iRank = value; }
        }
        public string sNick
        {
            get { return _sNick; }
            set { _sNick = value; }
        }
        public string sAvatarUrl
        {
            get { return _sAvatarUrl; }
            set { _sAvatarUrl = value; }
        }
        public int iIsLive
        {
            get { return _iIsLive; }
            set { _iIsLive = value; }
        }
        public string sAction
        {
            get { return _sAction; }
            set { _sAction = value; }
        }
        public long lScoreChange
        {
            get { return _lScoreChange; }
            set { _lScoreChange = value; }
        }
        public int iIsInTopRank
        {
            get { return _iIsInTopRank; }
            set { _iIsInTopRank = value; }
        }
        /// <summary>
        /// lScoreChange and iIsInTopRank take tags 7 and 8 after the strings, so an added field
        /// would take tag 9 rather than sit between existing tags.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lPid, 0);
            _os.Write(this.lScore, 1);
            _os.Write(this.iRank, 2);
            _os.Write(this.sNick, 3, true);
            _os.Write(this.sAvatarUrl, 4, true);
            _os.Write(this.iIsLive, 5);
            _os.Write(this.sAction, 6, true);
            _os.Write(this.lScoreChange, 7);
            _os.Write(this.iIsInTopRank, 8);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lPid = _is.Read(this.lPid, 0, false);
            this.lScore = _is.Read(this.lScore, 1, false);
            this.iRank = _is.Read(this.iRank, 2, false);
            this.sNick = _is.Read(this.sNick, 3, false);
            this.sAvatarUrl = _is.Read(this.sAvatarUrl, 4, false);
            this.iIsLive = _is.Read(this.iIsLive, 5, false);
            this.sAction = _is.Read(this.sAction, 6, false);
            this.lScoreChange = _is.Read(this.lScoreChange, 7, false);
            this.iIsInTopRank = _is.Read(this.iIsInTopRank, 8, false);
        }
        /// <summary>
        /// Output follows tag order, with one named entry per field at nesting level _level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.lScore, "lScore");
            _ds.Display(this.iRank, "iRank");
            _ds.Display(this.sNick, "sNick");
            _ds.Display(this.sAvatarUrl, "sAvatarUrl");
            _ds.Display(this.iIsLive, "iIsLive");
            _ds.Display(this.sAction, "sAction");
            _ds.Display(this.lScoreChange, "lScoreChange");
            _ds.Display(this.iIsInTopRank, "iIsInTopRank");
        }
    }


    /// <summary>
    /// Wraps two rankings of the same type, tTotalRank at tag 0 and tLocationRank at tag 1,
    /// followed by a long at tag 2 and an int at tag 3.
    /// </summary>
    public sealed class YanZhiHourRankInfo : Wup.Jce.JceStruct
    {
        private long _lRemainTime = 0L;
        private int _iShowScoreMode = 0;
        /// <summary>
        /// Both ranking properties lack initializers, so they are null on a new instance until they
        /// are assigned or decoded.
        /// </summary>
        public YanZhiHourRankItem tTotalRank
        {
            get; set;
        }
        public YanZhiHourRankItem tLocationRank
        {
            get; set;
        }
        public long lRemainTime
        {
            get { return _lRemainTime; }
            set { _lRemainTime = value; }
        }
        public int iShowScoreMode
        {
            get { return _iShowScoreMode; }
            set { _iShowScoreMode = value; }
        }
        /// <summary>
        /// Both rankings are written before the scalars, and each is encoded through its own
        /// WriteTo together with its list and single entry.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tTotalRank, 0);
            _os.Write(this.tLocationRank, 1);
            _os.Write(this.lRemainTime, 2);
            _os.Write(this.iShowScoreMode, 3);
        }
        /// <summary>
        /// Tags 0 and 1 decode into the same type. Swapping those numbers on one side would
        /// silently exchange the total and location rankings rather than fail.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tTotalRank = (ZENTERIX.YanZhiHourRankItem)_is.Read<ZENTERIX.YanZhiHourRankItem>(this.tTotalRank, 0, false);
            this.tLocationRank = (ZENTERIX.YanZhiHourRankItem)_is.Read<ZENTERIX.YanZhiHourRankItem>(this.tLocationRank, 1, false);
            this.lRemainTime = _is.Read(this.lRemainTime, 2, false);
            this.iShowScoreMode = _is.Read(this.iShowScoreMode, 3, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tTotalRank, "tTotalRank");
            _ds.Display(this.tLocationRank, "tLocationRank");
            _ds.Display(this.lRemainTime, "lRemainTime");
            _ds.Display(this.iShowScoreMode, "iShowScoreMode");
        }
    }


    /// <summary>
    /// One ranking: the list at tag 0, a separate single entry at tag 1, then two strings at tags 2
    /// and 3.
    /// </summary>
    public sealed class YanZhiHourRankItem : Wup.Jce.JceStruct
    {
        private string _sRankName = "";
        private string _sLocation = "";
        /// <summary>
        /// Both the list and tCurRankBase hold YanZhiHourRankBase values. Nothing here requires the
        /// single entry to also appear in the list.
        /// </summary>
        public List<YanZhiHourRankBase> vRankBase
        {
            get; set;
        }
        public YanZhiHourRankBase tCurRankBase
        {
            get; set;
        }
        public string sRankName
        {
            get { return _sRankName; }
            set { _sRankName = value; }
        }
        public string sLocation
        {
            get { return _sLocation; }
            set { _sLocation = value; }
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.vRankBase, 0);
            _os.Write(this.tCurRankBase, 1);
            _os.Write(this.sRankName, 2, true);
            _os.Write(this.sLocation, 3, true);
        }
        /// <summary>
        /// Tag 0 decodes every list element through YanZhiHourRankBase.ReadFrom, and the current
        /// list value is passed in alongside the tag.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.vRankBase = (List<YanZhiHourRankBase>)_is.Read<List<YanZhiHourRankBase>>(this.vRankBase, 0, false);
            this.tCurRankBase = (ZENTERIX.YanZhiHourRankBase)_is.Read<ZENTERIX.YanZhiHourRankBase>(this.tCurRankBase, 1, false);
            this.sRankName = _is.Read(this.sRankName, 2, false);
            this.sLocation = _is.Read(this.sLocation, 3, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.vRankBase, "vRankBase");
            _ds.Display(this.tCurRankBase, "tCurRankBase");
            _ds.Display(this.sRankName, "sRankName");
            _ds.Display(this.sLocation, "sLocation");
        }
    }


    /// <summary>
    /// Outermost struct of this file: a YanZhiHourRankInfo at tag 0 and a YanZhiActivityLevelItem
    /// at tag 1.
    /// </summary>
    public sealed class YanZhiHourRankNotice : Wup.Jce.JceStruct
    {
        public YanZhiHourRankInfo tRankInfo
        {
            get; set;
        }
        public YanZhiActivityLevelItem tLevelItem
        {
            get; set;
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tRankInfo, 0);
            _os.Write(this.tLevelItem, 1);
        }
        /// <summary>
        /// Tag 0 is decoded through the info, both rankings and every rank entry before tag 1 is
        /// read.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tRankInfo = (ZENTERIX.YanZhiHourRankInfo)_is.Read<ZENTERIX.YanZhiHourRankInfo>(this.tRankInfo, 0, false);
            this.tLevelItem = (ZENTERIX.YanZhiActivityLevelItem)_is.Read<ZENTERIX.YanZhiActivityLevelItem>(this.tLevelItem, 1, false);
        }
        /// <summary>
        /// Both children are handed to the displayer with their field names, in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tRankInfo, "tRankInfo");
            _ds.Display(this.tLevelItem, "tLevelItem");
        }
    }
}
