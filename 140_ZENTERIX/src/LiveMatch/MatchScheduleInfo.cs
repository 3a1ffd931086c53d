/*
 * Models one schedule entry and heads a nested tree. Tag 4 holds a list of MatchScheduleTeamInfo,
 * each nesting a MatchTeamInfo. Tag 13 holds a list of MatchVideoInfo, tag 17 a
 * RecommendMatchVideoInfo that itself lists MatchVideoInfo, tag 21 a MatchProfileLive and tag 22 a
 * MatchInfo. WriteTo serializes tags 0 to 23 in order and ReadFrom reads them back in the same
 * order. Each nested value is written and read through its own struct's methods, so the whole tree
 * moves in one call.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace LiveMatch
{
    /// <summary>
    /// Strings start as "" and numbers as 0. The three lists and three nested structs start null,
    /// because they are auto-properties without initializers.
    /// </summary>
    public sealed class MatchScheduleInfo : Wup.Jce.JceStruct 
    {
        private int _iId;
        public int iId
        {
            get
            {
                return this._iId;
            }
            set
            {
                this._iId = value;
            }
        }
        private int _iMid;
        public int iMid
        {
            get
            {
                return this._iMid;
            }
            set
            {
                this._iMid = value;
            }
        }
        private string _sTitle = "";
        public string sTitle
        {
            get
            {
                return this._sTitle;
            }
            set
            {
                this._sTitle = value;
            }
        }
        /// <summary>
        /// iTeamNum is written and read as its own tag 3. Nothing here ties it to vTeam.Count, so a
        /// caller changing vTeam must update it separately if the two are meant to agree.
        /// </summary>
        private int _iTeamNum;
        public int iTeamNum
        {
            get
            {
                return this._iTeamNum;
            }
            set
            {
                this._iTeamNum = value;
            }
        }
        /// <summary>
        /// Tag 4. Each element is a MatchScheduleTeamInfo carrying two int ids, a nested
        /// MatchTeamInfo and four more ints.
        /// </summary>
        public List<MatchScheduleTeamInfo> vTeam
        {
            get;
            set;
        }
        private int _iStage;
        public int iStage
        {
            get
            {
                return this._iStage;
            }
            set
            {
                this._iStage = value;
            }
        }
        private string _sBattleForm = "";
        public string sBattleForm
        {
            get
            {
                return this._sBattleForm;
            }
            set
            {
                this._sBattleForm = value;
            }
        }
        /// <summary>
        /// iIdx is a plain int at tag 7. MatchScheduleTeamInfo has its own iIdx at its tag 3, and
        /// the two are separate values.
        /// </summary>
        private int _iIdx;
        public int iIdx
        {
            get
            {
                return this._iIdx;
            }
            set
            {
                this._iIdx = value;
            }
        }
        private int _iProgramId;
        public int iProgramId
        {
            get
            {
                return this._iProgramId;
            }
            set
            {
                this._iProgramId = value;
            }
        }
        /// <summary>
        /// Start and end are plain ints at tags 9 and 10. The code applies no unit, ordering check
        /// or conversion, so iEndTime may be less than iStartTime without any error here.
        /// </summary>
        private int _iStartTime;
        public int iStartTime
        {
            get
            {
                return this._iStartTime;
            }
            set
            {
                this._iStartTime = value;
            }
        }
        private int _iEndTime;
        public int iEndTime
        {
            get
            {
                return this._iEndTime;
            }
            set
            {
                this._iEndTime = value;
            }
        }
        private string _sUrlNews = "";
        public string sUrlNews
        {
            get
            {
                return this._sUrlNews;
            }
            set
            {
                this._sUrlNews = value;
            }
        }
        /// <summary>
        /// Tag 12 holds strings, while vVideo at tag 13 holds full MatchVideoInfo structs. The two
        /// lists are serialized independently, and no count or order is kept between them.
        /// </summary>
        public List<string> vUrlVideo
        {
            get;
            set;
        }
        public List<MatchVideoInfo> vVideo
        {
            get;
            set;
        }
        private string _sStageName = "";
        public string sStageName
        {
            get
            {
                return this._sStageName;
            }
            set
            {
                this._sStageName = value;
            }
        }
        private int _iListId;
        public int iListId
        {
            get
            {
                return this._iListId;
            }
            set
            {
                this._iListId = value;
            }
        }
        private string _sPicBg = "";
        public string sPicBg
        {
            get
            {
                return this._sPicBg;
            }
            set
            {
                this._sPicBg = value;
            }
        }
        /// <summary>
        /// Tag 17. Its own list of MatchVideoInfo sits inside it at that struct's tag 0, separate
        /// from vVideo.
        /// </summary>
        public RecommendMatchVideoInfo tRecommendVideo
        {
            get;
            set;
        }
        private string _sPicBgDark = "";
        public string sPicBgDark
        {
            get
            {
                return this._sPicBgDark;
            }
            set
            {
                this._sPicBgDark = value;
            }
        }
        private int _iMatchStatus;
        public int iMatchStatus
        {
            get
            {
                return this._iMatchStatus;
            }
            set
            {
                this._iMatchStatus = value;
            }
        }
        private int _iIsShowStarter;
        public int iIsShowStarter
        {
            get
            {
                return this._iIsShowStarter;
            }
            set
            {
                this._iIsShowStarter = value;
            }
        }
        /// <summary>
        /// Tag 21, a MatchProfileLive with its own nested live info. It is null until assigned.
        /// </summary>
        public MatchProfileLive tProfile
        {
            get;
            set;
        }
        public MatchInfo tMatchInfo
        {
            get;
            set;
        }
        /// <summary>
        /// Tag 23, the highest tag here. A field appended to this struct would take tag 24 in both
        /// WriteTo and ReadFrom, plus a matching Display line.
        /// </summary>
        private int _iIsHideTeam;
        public int iIsHideTeam
        {
            get
            {
                return this._iIsHideTeam;
            }
            set
            {
                this._iIsHideTeam = value;
            }
        }
        /// <summary>
        /// Writes all twenty-four fields, tags 0 through 23 with no gaps. Lists and nested structs
        /// go through Write at their tag just like the scalars.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) 
        {
            _os.Write(this._iId, 0);
            _os.Write(this._iMid, 1);
            _os.Write(this._sTitle, 2, true);
            _os.Write(this._iTeamNum, 3);
            _os.Write(this.vTeam, 4);
            _os.Write(this._iStage, 5);
            _os.Write(this._sBattleForm, 6, true);
            _os.Write(this._iIdx, 7);
            _os.Write(this._iProgramId, 8);
            _os.Write(this._iStartTime, 9);
            _os.Write(this._iEndTime, 10);
            _os.Write(this._sUrlNews, 11, true);
            _os.Write(this.vUrlVideo, 12);
            _os.Write(this.vVideo, 13);
            _os.Write(this._sStageName, 14, true);
            _os.Write(this._iListId, 15);
            _os.Write(this._sPicBg, 16, true);
            _os.Write(this.tRecommendVideo, 17);
            _os.Write(this._sPicBgDark, 18, true);
            _os.Write(this._iMatchStatus, 19);
            _os.Write(this._iIsShowStarter, 20);
            _os.Write(this.tProfile, 21);
            _os.Write(this.tMatchInfo, 22);
            _os.Write(this._iIsHideTeam, 23);
        }
        
        /// <summary>
        /// Reads the same twenty-four tags as optional, each with the field's current value as
        /// fallback. The six reads at tags 4, 12, 13, 17, 21 and 22 return objects that are cast
        /// through object to their declared types.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) 
        {
            this._iId = _is.Read(this._iId, 0, false);
            this._iMid = _is.Read(this._iMid, 1, false);
            this._sTitle = _is.Read(this._sTitle, 2, false);
            this._iTeamNum = _is.Read(this._iTeamNum, 3, false);
            // A null result passes through the cast as null, so vTeam can be null after reading
            // and code iterating it should check first.
            this.vTeam = (List<MatchScheduleTeamInfo>)(object)_is.Read(this.vTeam, 4, false);
            this._iStage = _is.Read(this._iStage, 5, false);
            this._sBattleForm = _is.Read(this._sBattleForm, 6, false);
            this._iIdx = _is.Read(this._iIdx, 7, false);
            this._iProgramId = _is.Read(this._iProgramId, 8, false);
            this._iStartTime = _is.Read(this._iStartTime, 9, false);
            this._iEndTime = _is.Read(this._iEndTime, 10, false);
            this._sUrlNews = _is.Read(this._sUrlNews, 11, false);
            this.vUrlVideo = (List<string>)(object)_is.Read(this.vUrlVideo, 12, false);
            this.vVideo = (List<MatchVideoInfo>)(object)_is.Read(this.vVideo, 13, false);
            this._sStageName = _is.Read(this._sStageName, 14, false);
            this._iListId = _is.Read(this._iListId, 15, false);
            this._sPicBg = _is.Read(this._sPicBg, 16, false);
            this.tRecommendVideo = (RecommendMatchVideoInfo)(object)_is.Read(this.tRecommendVideo, 17, false);
            this._sPicBgDark = _is.Read(this._sPicBgDark, 18, false);
            this._iMatchStatus = _is.Read(this._iMatchStatus, 19, false);
            this._iIsShowStarter = _is.Read(this._iIsShowStarter, 20, false);
            this.tProfile = (MatchProfileLive)(object)_is.Read(this.tProfile, 21, false);
            this.tMatchInfo = (MatchInfo)(object)_is.Read(this.tMatchInfo, 22, false);
            this._iIsHideTeam = _is.Read(this._iIsHideTeam, 23, false);
        }
        
        /// <summary>
        /// Prints every field under its property name in tag order. Nested lists and structs are
        /// handed to JceDisplayer whole.
        /// </summary>
        public override void Display(StringBuilder _os
                                    ,int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this._iId, "iId");
            _ds.Display(this._iMid, "iMid");
            _ds.Display(this._sTitle, "sTitle");
            _ds.Display(this._iTeamNum, "iTeamNum");
            _ds.Display(this.vTeam, "vTeam");
            _ds.Display(this._iStage, "iStage");
            _ds.Display(this._sBattleForm, "sBattleForm");
            _ds.Display(this._iIdx, "iIdx");
            _ds.Display(this._iProgramId, "iProgramId");
            _ds.Display(this._iStartTime, "iStartTime");
            _ds.Display(this._iEndTime, "iEndTime");
            _ds.Display(this._sUrlNews, "sUrlNews");
            _ds.Display(this.vUrlVideo, "vUrlVideo");
            _ds.Display(this.vVideo, "vVideo");
            _ds.Display(this._sStageName, "sStageName");
            _ds.Display(this._iListId, "iListId");
            _ds.Display(this._sPicBg, "sPicBg");
            _ds.Display(this.tRecommendVideo, "tRecommendVideo");
            _ds.Display(this._sPicBgDark, "sPicBgDark");
            _ds.Display(this._iMatchStatus, "iMatchStatus");
            _ds.Display(this._iIsShowStarter, "iIsShowStarter");
            _ds.Display(this.tProfile, "tProfile");
            _ds.Display(this.tMatchInfo, "tMatchInfo");
            _ds.Display(this._iIsHideTeam, "iIsHideTeam");
        }
    }
}
