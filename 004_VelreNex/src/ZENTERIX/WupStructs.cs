/*
 * Defines message types for a tag-based Jce binary protocol: VIP bar entries and their list
 * response, VIP and weekly-rank list requests and responses, a guardian lookup request, a guard
 * presenter record, and a generic response that carries a function name and a JSON string. Each
 * type keeps its scalar values in private backing fields with non-null defaults. Nested structs
 * and lists are plain auto-properties that start as null. WriteTo puts every field on a
 * JceOutputStream under a fixed numeric tag, ReadFrom takes the same tags back from a
 * JceInputStream, and Display writes each field by name into a StringBuilder. The response types
 * hold lists of the item types defined here, so a change to an item's tags also changes the layout
 * of the response that carries it.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
using ZENTERIX;
using MidExtComm;
using ExtCommonOperate;

namespace ZENTERIX
{
    /// <summary>
    /// One entry in a VIP bar list: a user id, int type values, nested noble, guard, fans and guild
    /// records, and profile strings and levels, written under tags 0 to 10 and 13 to 17.
    /// </summary>
    public sealed class VipBarItem : JceStruct
    {
        /// <summary>
        /// The constructor is empty. All defaults come from the field initializers, and the nested
        /// records stay null.
        /// </summary>
        public VipBarItem()
        {
        }

        /// <summary>
        /// Numbers start at zero and strings start empty. A new item therefore has no null strings,
        /// and ReadFrom falls back to these values for any tag the stream does not contain.
        /// </summary>
        private long _lUid = 0L;
        private int _iTypes = 0;
        private string _sNickName = "";
        private int _iSuperPupleLevel = 0;
        private int _iPotentialTypes = 0;
        private string _sLogo = "";
        private long _lExpiredTS = 0L;
        private int _iUserLevel = 0;
        private string _sLon = "";
        private string _sLat = "";
        private string _sSession = "";
        private string _sLogoDecoUrl = "";

        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }
        public int iTypes
        {
            get
            {
                return _iTypes;
            }
            set
            {
                _iTypes = value;
            }
        }
        /// <summary>
        /// These nested structs have no backing field or initializer, so they are null until they
        /// are assigned or read from a stream.
        /// </summary>
        public NobleInfo tNobleInfo { get; set; }
        public GuardInfo tGuardInfo { get; set; }
        public FansInfo tFansInfo { get; set; }
        public string sNickName
        {
            get
            {
                return _sNickName;
            }
            set
            {
                _sNickName = value;
            }
        }
        public int iSuperPupleLevel
        {
            get
            {
                return _iSuperPupleLevel;
            }
            set
            {
                _iSuperPupleLevel = value;
            }
        }
        public int iPotentialTypes
        {
            get
            {
                return _iPotentialTypes;
            }
            set
            {
                _iPotentialTypes = value;
            }
        }
        public string sLogo
        {
            get
            {
                return _sLogo;
            }
            set
            {
                _sLogo = value;
            }
        }
        /// <summary>
        /// This value is stored and sent as a raw long under tag 9. No unit conversion or range
        /// check happens in this type.
        /// </summary>
        public long lExpiredTS
        {
            get
            {
                return _lExpiredTS;
            }
            set
            {
                _lExpiredTS = value;
            }
        }
        public int iUserLevel
        {
            get
            {
                return _iUserLevel;
            }
            set
            {
                _iUserLevel = value;
            }
        }
        /// <summary>
        /// sLon and sLat are strings sent under tags 13 and 14. Nothing here parses them or checks
        /// their range.
        /// </summary>
        public string sLon
        {
            get
            {
                return _sLon;
            }
            set
            {
                _sLon = value;
            }
        }
        public string sLat
        {
            get
            {
                return _sLat;
            }
            set
            {
                _sLat = value;
            }
        }
        public string sSession
        {
            get
            {
                return _sSession;
            }
            set
            {
                _sSession = value;
            }
        }
        /// <summary>
        /// This nested record goes under tag 16 and, like the other nested types, starts null.
        /// </summary>
        public GuildMemInfo tGuildMemInfo { get; set; }
        public string sLogoDecoUrl
        {
            get
            {
                return _sLogoDecoUrl;
            }
            set
            {
                _sLogoDecoUrl = value;
            }
        }

        /// <summary>
        /// Each field has a fixed tag, and ReadFrom must use the same tag for it, as must any peer
        /// that decodes this message. The tags are used to find fields, so renaming a property is
        /// harmless but renumbering a tag changes the layout. Tags 11 and 12 are not written here,
        /// and ReadFrom does not read them.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this._lUid, 0);
            _os.Write(this._iTypes, 1);
            _os.Write(this.tNobleInfo, 2);
            _os.Write(this.tGuardInfo, 3);
            _os.Write(this.tFansInfo, 4);
            // Only string writes get the extra true argument; all strings in this file are written
            // this way.
            _os.Write(this._sNickName, 5, true);
            _os.Write(this._iSuperPupleLevel, 6);
            _os.Write(this._iPotentialTypes, 7);
            _os.Write(this._sLogo, 8, true);
            _os.Write(this._lExpiredTS, 9);
            _os.Write(this._iUserLevel, 10);
            _os.Write(this._sLon, 13, true);
            _os.Write(this._sLat, 14, true);
            _os.Write(this._sSession, 15, true);
            _os.Write(this.tGuildMemInfo, 16);
            _os.Write(this._sLogoDecoUrl, 17, true);
        }

        /// <summary>
        /// Every read passes the field's current value and false, which makes each field optional.
        /// If a tag is missing from the stream, the call returns the value passed in, so the
        /// constructor default or an earlier assignment stays. Reads run in the same ascending tag
        /// order that WriteTo uses.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this._lUid = _is.Read(this._lUid, 0, false);
            this._iTypes = _is.Read(this._iTypes, 1, false);
            // If tag 2 is missing, the current tNobleInfo comes back unchanged, and it is null on
            // a new instance. Callers must therefore null-check the nested records after decoding.
            this.tNobleInfo = (NobleInfo)_is.Read<NobleInfo>(tNobleInfo, 2, false);
            this.tGuardInfo = (GuardInfo)_is.Read<GuardInfo>(tGuardInfo, 3, false);
            this.tFansInfo = (FansInfo)_is.Read<FansInfo>(tFansInfo, 4, false);
            this._sNickName = _is.Read(this._sNickName, 5, false);
            this._iSuperPupleLevel = _is.Read(this._iSuperPupleLevel, 6, false);
            this._iPotentialTypes = _is.Read(this._iPotentialTypes, 7, false);
            this._sLogo = _is.Read(this._sLogo, 8, false);
            this._lExpiredTS = _is.Read(this._lExpiredTS, 9, false);
            this._iUserLevel = _is.Read(this._iUserLevel, 10, false);
            this._sLon = _is.Read(this._sLon, 13, false);
            this._sLat = _is.Read(this._sLat, 14, false);
            this._sSession = _is.Read(this._sSession, 15, false);
            // Tag 16 is read after the strings at 13 to 15 and before tag 17, keeping the
            // ascending order.
            this.tGuildMemInfo = (GuildMemInfo)_is.Read<GuildMemInfo>(tGuildMemInfo, 16, false);
            this._sLogoDecoUrl = _is.Read(this._sLogoDecoUrl, 17, false);
        }

        /// <summary>
        /// Builds a readable dump of every field. The labels match the public property names, and
        /// _level is passed to JceDisplayer unchanged.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this._lUid, "lUid");
            _ds.Display(this._iTypes, "iTypes");
            _ds.Display(this.tNobleInfo, "tNobleInfo");
            _ds.Display(this.tGuardInfo, "tGuardInfo");
            _ds.Display(this.tFansInfo, "tFansInfo");
            _ds.Display(this._sNickName, "sNickName");
            _ds.Display(this._iSuperPupleLevel, "iSuperPupleLevel");
            _ds.Display(this._iPotentialTypes, "iPotentialTypes");
            _ds.Display(this._sLogo, "sLogo");
            _ds.Display(this._lExpiredTS, "lExpiredTS");
            _ds.Display(this._iUserLevel, "iUserLevel");
            _ds.Display(this._sLon, "sLon");
            _ds.Display(this._sLat, "sLat");
            _ds.Display(this._sSession, "sSession");
            _ds.Display(this.tGuildMemInfo, "tGuildMemInfo");
            _ds.Display(this._sLogoDecoUrl, "sLogoDecoUrl");
        }
    }
    /// <summary>
    /// Response that holds a list of VipBarItem entries together with three int counters, a
    /// changed-rank int, a pid, a badge name and a logo string.
    /// </summary>
    public sealed class VipBarListRsp : JceStruct
    {
        public VipBarListRsp()
        {
        }

        /// <summary>
        /// The int counters and lPid default to zero and the strings to empty, so a missing tag on
        /// read leaves these values.
        /// </summary>
        private int _iStart = 0;
        private int _iCount = 0;
        private int _iTotal = 0;
        private int _iChangedHighestRank = 0;
        private long _lPid = 0L;
        private string _sBadgeName = "";
        private string _sVLogo = "";

        public int iStart
        {
            get
            {
                return _iStart;
            }
            set
            {
                _iStart = value;
            }
        }
        public int iCount
        {
            get
            {
                return _iCount;
            }
            set
            {
                _iCount = value;
            }
        }
        public int iTotal
        {
            get
            {
                return _iTotal;
            }
            set
            {
                _iTotal = value;
            }
        }
        /// <summary>
        /// The list starts null. A response that omits tag 4 leaves it null, not an empty list, so
        /// iterate it only after a null check.
        /// </summary>
        public List<VipBarItem> vVipBarItem { get; set; }
        public string sBadgeName
        {
            get
            {
                return _sBadgeName;
            }
            set
            {
                _sBadgeName = value;
            }
        }
        public int iChangedHighestRank
        {
            get
            {
                return _iChangedHighestRank;
            }
            set
            {
                _iChangedHighestRank = value;
            }
        }
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }
        public string sVLogo
        {
            get
            {
                return _sVLogo;
            }
            set
            {
                _sVLogo = value;
            }
        }

        /// <summary>
        /// Tags here start at 1, and tag 0 is neither written nor read by this type. sBadgeName is
        /// declared before iChangedHighestRank, but the wire order comes from the tags, 5 and 6,
        /// not from the declaration order.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this._iStart, 1);
            _os.Write(this._iCount, 2);
            _os.Write(this._iTotal, 3);
            _os.Write(this.vVipBarItem, 4);
            _os.Write(this._sBadgeName, 5, true);
            _os.Write(this._iChangedHighestRank, 6);
            _os.Write(this._lPid, 7);
            _os.Write(this._sVLogo, 8, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this._iStart = _is.Read(this._iStart, 1, false);
            this._iCount = _is.Read(this._iCount, 2, false);
            this._iTotal = _is.Read(this._iTotal, 3, false);
            // The list elements are decoded as VipBarItem, so any change to VipBarItem's tags
            // changes how this message is read.
            this.vVipBarItem = (List<VipBarItem>)_is.Read<List<VipBarItem>>(vVipBarItem, 4, false);
            this._sBadgeName = _is.Read(this._sBadgeName, 5, false);
            this._iChangedHighestRank = _is.Read(this._iChangedHighestRank, 6, false);
            this._lPid = _is.Read(this._lPid, 7, false);
            this._sVLogo = _is.Read(this._sVLogo, 8, false);
        }

        /// <summary>
        /// vVipBarItem is displayed through the same JceDisplayer as the scalar fields, so the dump
        /// includes the list entries.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this._iStart, "iStart");
            _ds.Display(this._iCount, "iCount");
            _ds.Display(this._iTotal, "iTotal");
            _ds.Display(this.vVipBarItem, "vVipBarItem");
            _ds.Display(this._sBadgeName, "sBadgeName");
            _ds.Display(this._iChangedHighestRank, "iChangedHighestRank");
            _ds.Display(this._lPid, "lPid");
            _ds.Display(this._sVLogo, "sVLogo");
        }
    }
    /// <summary>
    /// Request that pairs a UserId with lTid, lSid, iStart, iCount and lPid under tags 0 to 5. For
    /// example, with iStart = 20 and iCount = 10, WriteTo sends 20 under tag 3 and 10 under tag 4.
    /// </summary>
    public sealed class VipListReq : JceStruct
    {
        public VipListReq()
        {
        }

        private long _lTid = 0L;
        private long _lSid = 0L;
        private int _iStart = 0;
        private int _iCount = 0;
        private long _lPid = 0L;

        /// <summary>
        /// tUserId is the only field in this request without a default, so it is null until the
        /// caller sets it.
        /// </summary>
        public UserId tUserId { get; set; }
        public long lTid
        {
            get
            {
                return _lTid;
            }
            set
            {
                _lTid = value;
            }
        }
        public long lSid
        {
            get
            {
                return _lSid;
            }
            set
            {
                _lSid = value;
            }
        }
        public int iStart
        {
            get
            {
                return _iStart;
            }
            set
            {
                _iStart = value;
            }
        }
        public int iCount
        {
            get
            {
                return _iCount;
            }
            set
            {
                _iCount = value;
            }
        }
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }

        /// <summary>
        /// The UserId goes first under tag 0, and the five scalar fields follow in tag order 1 to
        /// 5.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tUserId, 0);
            _os.Write(this._lTid, 1);
            _os.Write(this._lSid, 2);
            _os.Write(this._iStart, 3);
            _os.Write(this._iCount, 4);
            _os.Write(this._lPid, 5);
        }

        /// <summary>
        /// Missing tags leave the current values, so a decoded request whose stream has only tags 0
        /// to 2 keeps iStart, iCount and lPid at zero.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tUserId = (UserId)_is.Read<UserId>(tUserId, 0, false);
            this._lTid = _is.Read(this._lTid, 1, false);
            this._lSid = _is.Read(this._lSid, 2, false);
            this._iStart = _is.Read(this._iStart, 3, false);
            this._iCount = _is.Read(this._iCount, 4, false);
            this._lPid = _is.Read(this._lPid, 5, false);
        }

        /// <summary>
        /// The order of the labels matches the tag order, which makes a dump easy to compare with
        /// the wire layout.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tUserId, "tUserId");
            _ds.Display(this._lTid, "lTid");
            _ds.Display(this._lSid, "lSid");
            _ds.Display(this._iStart, "iStart");
            _ds.Display(this._iCount, "iCount");
            _ds.Display(this._lPid, "lPid");
        }
    }
    /// <summary>
    /// A user id under tag 0 and a rank under tag 1, both defaulting to zero.
    /// </summary>
    public sealed class WeekRankInfo : JceStruct
    {
        public WeekRankInfo()
        {
        }

        private long _lUid = 0L;
        private int _iRank = 0;

        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }
        public int iRank
        {
            get
            {
                return _iRank;
            }
            set
            {
                _iRank = value;
            }
        }

        /// <summary>
        /// For lUid = 42 and iRank = 3, the stream gets 42 under tag 0 and 3 under tag 1, and
        /// ReadFrom restores both from those tags.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this._lUid, 0);
            _os.Write(this._iRank, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this._lUid = _is.Read(this._lUid, 0, false);
            this._iRank = _is.Read(this._iRank, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this._lUid, "lUid");
            _ds.Display(this._iRank, "iRank");
        }
    }
    /// <summary>
    /// One row of a weekly ranking: user id, nickname, an int score and a long score, guard, noble
    /// and user levels, a rank, a logo, and a nested NobleLevelInfo.
    /// </summary>
    public sealed class WeekRankItem : JceStruct
    {
        public WeekRankItem()
        {
        }

        private long _lUid = 0L;
        private string _sNickName = "";
        /// <summary>
        /// iScore (tag 2) and lScore (tag 8) are separate fields. Nothing in this type copies one
        /// into the other, so setting one leaves the other at its own value.
        /// </summary>
        private int _iScore = 0;
        private int _iGuardLevel = 0;
        private int _iNobleLevel = 0;
        private string _sLogo = "";
        private int _iUserLevel = 0;
        private int _iRank = 0;
        private long _lScore = 0L;

        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }
        public string sNickName
        {
            get
            {
                return _sNickName;
            }
            set
            {
                _sNickName = value;
            }
        }
        public int iScore
        {
            get
            {
                return _iScore;
            }
            set
            {
                _iScore = value;
            }
        }
        public int iGuardLevel
        {
            get
            {
                return _iGuardLevel;
            }
            set
            {
                _iGuardLevel = value;
            }
        }
        public int iNobleLevel
        {
            get
            {
                return _iNobleLevel;
            }
            set
            {
                _iNobleLevel = value;
            }
        }
        public string sLogo
        {
            get
            {
                return _sLogo;
            }
            set
            {
                _sLogo = value;
            }
        }
        public int iUserLevel
        {
            get
            {
                return _iUserLevel;
            }
            set
            {
                _iUserLevel = value;
            }
        }
        public int iRank
        {
            get
            {
                return _iRank;
            }
            set
            {
                _iRank = value;
            }
        }
        public long lScore
        {
            get
            {
                return _lScore;
            }
            set
            {
                _lScore = value;
            }
        }
        /// <summary>
        /// This nested noble record under tag 9 is separate from the int iNobleLevel under tag 4.
        /// It stays null until it is assigned or read.
        /// </summary>
        public NobleLevelInfo tNobleLevel { get; set; }

        /// <summary>
        /// The tags run from 0 to 9 with no gaps: strings under 1 and 5, numbers under the rest,
        /// and the nested record last.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this._lUid, 0);
            _os.Write(this._sNickName, 1, true);
            _os.Write(this._iScore, 2);
            _os.Write(this._iGuardLevel, 3);
            _os.Write(this._iNobleLevel, 4);
            _os.Write(this._sLogo, 5, true);
            _os.Write(this._iUserLevel, 6);
            _os.Write(this._iRank, 7);
            _os.Write(this._lScore, 8);
            _os.Write(this.tNobleLevel, 9);
        }

        /// <summary>
        /// Each read keeps the current value when its tag is missing, so a row without tag 9 keeps
        /// tNobleLevel as it was, which is null on a new row.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this._lUid = _is.Read(this._lUid, 0, false);
            this._sNickName = _is.Read(this._sNickName, 1, false);
            this._iScore = _is.Read(this._iScore, 2, false);
            this._iGuardLevel = _is.Read(this._iGuardLevel, 3, false);
            this._iNobleLevel = _is.Read(this._iNobleLevel, 4, false);
            this._sLogo = _is.Read(this._sLogo, 5, false);
            this._iUserLevel = _is.Read(this._iUserLevel, 6, false);
            this._iRank = _is.Read(this._iRank, 7, false);
            this._lScore = _is.Read(this._lScore, 8, false);
            this.tNobleLevel = (NobleLevelInfo)_is.Read<NobleLevelInfo>(tNobleLevel, 9, false);
        }

        /// <summary>
        /// Every field is printed under its property name, including the nested tNobleLevel.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this._lUid, "lUid");
            _ds.Display(this._sNickName, "sNickName");
            _ds.Display(this._iScore, "iScore");
            _ds.Display(this._iGuardLevel, "iGuardLevel");
            _ds.Display(this._iNobleLevel, "iNobleLevel");
            _ds.Display(this._sLogo, "sLogo");
            _ds.Display(this._iUserLevel, "iUserLevel");
            _ds.Display(this._iRank, "iRank");
            _ds.Display(this._lScore, "lScore");
            _ds.Display(this.tNobleLevel, "tNobleLevel");
        }
    }
    /// <summary>
    /// Request with the same id fields as VipListReq but no iStart and iCount. Here lPid moves to
    /// tag 3, because each message numbers its own tags.
    /// </summary>
    public sealed class WeekRankListReq : JceStruct
    {
        public WeekRankListReq()
        {
        }

        private long _lTid = 0L;
        private long _lSid = 0L;
        private long _lPid = 0L;

        public UserId tUserId { get; set; }
        public long lTid
        {
            get
            {
                return _lTid;
            }
            set
            {
                _lTid = value;
            }
        }
        public long lSid
        {
            get
            {
                return _lSid;
            }
            set
            {
                _lSid = value;
            }
        }
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }

        /// <summary>
        /// Writes the UserId under tag 0 and the three longs under tags 1 to 3, in that order.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tUserId, 0);
            _os.Write(this._lTid, 1);
            _os.Write(this._lSid, 2);
            _os.Write(this._lPid, 3);
        }

        /// <summary>
        /// If tag 0 is missing, tUserId keeps its prior value, which is null on a new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tUserId = (UserId)_is.Read<UserId>(tUserId, 0, false);
            this._lTid = _is.Read(this._lTid, 1, false);
            this._lSid = _is.Read(this._lSid, 2, false);
            this._lPid = _is.Read(this._lPid, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tUserId, "tUserId");
            _ds.Display(this._lTid, "lTid");
            _ds.Display(this._lSid, "lSid");
            _ds.Display(this._lPid, "lPid");
        }
    }
    /// <summary>
    /// Response for the weekly ranking. The list takes tag 0 and the counters follow at tags 1 to
    /// 3, with lPid at 4. This differs from VipBarListRsp, where the counters come first, so the
    /// two layouts cannot be swapped.
    /// </summary>
    public sealed class WeekRankListRsp : JceStruct
    {
        public WeekRankListRsp()
        {
        }

        private int _iStart = 0;
        private int _iCount = 0;
        private int _iTotal = 0;
        private long _lPid = 0L;

        /// <summary>
        /// The list starts null and has no backing field.
        /// </summary>
        public List<WeekRankItem> vWeekRankItem { get; set; }
        public int iStart
        {
            get
            {
                return _iStart;
            }
            set
            {
                _iStart = value;
            }
        }
        public int iCount
        {
            get
            {
                return _iCount;
            }
            set
            {
                _iCount = value;
            }
        }
        public int iTotal
        {
            get
            {
                return _iTotal;
            }
            set
            {
                _iTotal = value;
            }
        }
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }

        /// <summary>
        /// The list is written first because it has the lowest tag, and the scalar fields follow in
        /// tag order.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.vWeekRankItem, 0);
            _os.Write(this._iStart, 1);
            _os.Write(this._iCount, 2);
            _os.Write(this._iTotal, 3);
            _os.Write(this._lPid, 4);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The elements are decoded as WeekRankItem. If the stream omits tag 0, vWeekRankItem
            // keeps its prior value, which is null on a new instance.
            this.vWeekRankItem = (List<WeekRankItem>)_is.Read<List<WeekRankItem>>(vWeekRankItem, 0, false);
            this._iStart = _is.Read(this._iStart, 1, false);
            this._iCount = _is.Read(this._iCount, 2, false);
            this._iTotal = _is.Read(this._iTotal, 3, false);
            this._lPid = _is.Read(this._lPid, 4, false);
        }

        /// <summary>
        /// The list is displayed before the counters, matching the tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vWeekRankItem, "vWeekRankItem");
            _ds.Display(this._iStart, "iStart");
            _ds.Display(this._iCount, "iCount");
            _ds.Display(this._iTotal, "iTotal");
            _ds.Display(this._lPid, "lPid");
        }
    }
    /// <summary>
    /// Two-field request: a UserId under tag 0 and lPid under tag 1. The user id property here is
    /// named tUid instead of tUserId, and Display labels it tUid.
    /// </summary>
    public sealed class GetOneUserGuardianReq : JceStruct
    {
        public GetOneUserGuardianReq()
        {
        }

        private long _lPid = 0L;

        public UserId tUid { get; set; }
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }

        /// <summary>
        /// Writes tUid first and lPid second, which is the tag order ReadFrom expects.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tUid, 0);
            _os.Write(this._lPid, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tUid = (UserId)_is.Read<UserId>(tUid, 0, false);
            this._lPid = _is.Read(this._lPid, 1, false);
        }

        /// <summary>
        /// The labels follow the property names, so the dump shows tUid, not tUserId.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tUid, "tUid");
            _ds.Display(this._lPid, "lPid");
        }
    }
    /// <summary>
    /// Record with a user id, nick, level, end time, used-month and left-month counts, and a pid.
    /// All of them are scalars, so a new instance is fully set to zeros and an empty nick.
    /// </summary>
    public sealed class GuardPresenterInfo : JceStruct
    {
        public GuardPresenterInfo()
        {
        }

        private long _lUid = 0L;
        private string _sNick = "";
        private int _iLevel = 0;
        /// <summary>
        /// lEndTime, iUseMonth and iLeftMonth are stored independently. Nothing here derives one
        /// from the others or checks that they agree.
        /// </summary>
        private long _lEndTime = 0L;
        private int _iUseMonth = 0;
        private int _iLeftMonth = 0;
        private long _lPid = 0L;

        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }
        public string sNick
        {
            get
            {
                return _sNick;
            }
            set
            {
                _sNick = value;
            }
        }
        public int iLevel
        {
            get
            {
                return _iLevel;
            }
            set
            {
                _iLevel = value;
            }
        }
        public long lEndTime
        {
            get
            {
                return _lEndTime;
            }
            set
            {
                _lEndTime = value;
            }
        }
        public int iUseMonth
        {
            get
            {
                return _iUseMonth;
            }
            set
            {
                _iUseMonth = value;
            }
        }
        public int iLeftMonth
        {
            get
            {
                return _iLeftMonth;
            }
            set
            {
                _iLeftMonth = value;
            }
        }
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }

        /// <summary>
        /// The fields map to tags 0 to 6 in declaration order, with the nick as the only string.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this._lUid, 0);
            _os.Write(this._sNick, 1, true);
            _os.Write(this._iLevel, 2);
            _os.Write(this._lEndTime, 3);
            _os.Write(this._iUseMonth, 4);
            _os.Write(this._iLeftMonth, 5);
            _os.Write(this._lPid, 6);
        }

        /// <summary>
        /// A stream that ends early, for example one that stops after tag 3, leaves iUseMonth,
        /// iLeftMonth and lPid at their current values.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this._lUid = _is.Read(this._lUid, 0, false);
            this._sNick = _is.Read(this._sNick, 1, false);
            this._iLevel = _is.Read(this._iLevel, 2, false);
            this._lEndTime = _is.Read(this._lEndTime, 3, false);
            this._iUseMonth = _is.Read(this._iUseMonth, 4, false);
            this._iLeftMonth = _is.Read(this._iLeftMonth, 5, false);
            this._lPid = _is.Read(this._lPid, 6, false);
        }

        /// <summary>
        /// Prints all seven fields under their property names.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this._lUid, "lUid");
            _ds.Display(this._sNick, "sNick");
            _ds.Display(this._iLevel, "iLevel");
            _ds.Display(this._lEndTime, "lEndTime");
            _ds.Display(this._iUseMonth, "iUseMonth");
            _ds.Display(this._iLeftMonth, "iLeftMonth");
            _ds.Display(this._lPid, "lPid");
        }
    }
}


namespace ExtCommonOperate
{
    /// <summary>
    /// Generic response holding a nested ExtCommonResponse, a functionType string and a
    /// responseJson string. responseJson is carried as plain text, and this type neither parses nor
    /// validates it.
    /// </summary>
    public sealed class CommonOperateResp : JceStruct
    {
        public CommonOperateResp()
        {
        }

        private string _functionType = "";
        private string _responseJson = "";

        /// <summary>
        /// response is null until it is assigned or read, while both strings default to empty.
        /// </summary>
        public ExtCommonResponse response { get; set; }
        public string functionType
        {
            get
            {
                return _functionType;
            }
            set
            {
                _functionType = value;
            }
        }
        public string responseJson
        {
            get
            {
                return _responseJson;
            }
            set
            {
                _responseJson = value;
            }
        }

        /// <summary>
        /// Tag 0 carries the nested response, and the two strings follow under tags 1 and 2 with
        /// the same extra true argument as the other string writes in this file.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.response, 0);
            _os.Write(this._functionType, 1, true);
            _os.Write(this._responseJson, 2, true);
        }

        /// <summary>
        /// If a tag is missing, the field keeps its value, so responseJson stays empty on a new
        /// instance and callers that parse it must handle a missing value.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.response = (ExtCommonResponse)_is.Read<ExtCommonResponse>(response, 0, false);
            this._functionType = _is.Read(this._functionType, 1, false);
            this._responseJson = _is.Read(this._responseJson, 2, false);
        }

        /// <summary>
        /// Displays the nested response first, then the two strings, under their property names.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.response, "response");
            _ds.Display(this._functionType, "functionType");
            _ds.Display(this._responseJson, "responseJson");
        }
    }
}
