/*
 * Defines serializable message structs and a small constants class, all in the ZENTERIX namespace.
 * Each struct derives from Wup.Jce.JceStruct and keeps three overrides in step. WriteTo emits
 * fields under numeric tags, ReadFrom reads the same tags back as optional values, and Display
 * prints each field with a label through JceDisplayer. Several structs nest others (UserId,
 * IsMutedRsp, RelationItem, lists and maps), so encoding an outer struct also runs the nested
 * structs' own WriteTo and ReadFrom. Tags, not declaration order, bind a field to its wire slot,
 * so both ends must agree on every tag number.
 */
using Wup.Jce;
using System.Text;

#pragma warning disable 0169, 0649

namespace ZENTERIX
{
    /// <summary>
    /// Carries a message string at tag 0 and a list of LiveRoomPopupWindow entries at tag 1; each
    /// list element is encoded through its own JceStruct methods.
    /// </summary>
    public sealed class GetLiveRoomPopupWindowRsp : global::Wup.Jce.JceStruct
    {
        public string sMsg
        {
            get { return _sMsg; }
            set { _sMsg = value;  }
        } 

        /// <summary>
        /// Has no backing field or initializer, so it stays null on a new instance until it is set
        /// or filled by ReadFrom.
        /// </summary>
        public System.Collections.Generic.List<ZENTERIX.LiveRoomPopupWindow> vWindow { get; set;} 

        /// <summary>
        /// Writes sMsg at tag 0 and vWindow at tag 1; these numbers must match ReadFrom and the
        /// peer's definition, or values land in the wrong slot.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sMsg, 0, true);
            _os.Write(vWindow, 1);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Both reads are optional: if tag 0 is absent the current sMsg is returned unchanged,
            // which on a fresh instance is the empty string from _sMsg.
            sMsg = _is.Read(sMsg, 0, false);
            // The cast is needed because this Read overload is not typed to the list; the current
            // vWindow is passed in as the value to keep when tag 1 is missing.
            vWindow = (System.Collections.Generic.List<ZENTERIX.LiveRoomPopupWindow>)_is.Read(vWindow, 1, false);
        }
        /// <summary>
        /// Wraps the caller's StringBuilder in a JceDisplayer at nesting depth _level and appends
        /// each field under its label; it only reads the fields and changes no state.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(sMsg, "sMsg");
            _disp.Display(vWindow, "vWindow");
        }

        /// <summary>
        /// Starts empty rather than null, so a new instance has a string to write at tag 0 and to
        /// fall back on when tag 0 is missing.
        /// </summary>
        private string _sMsg = "";

        /// <summary>
        /// Leaves each field at its initializer or type default, which is also what ReadFrom keeps
        /// for any tag the stream lacks.
        /// </summary>
        public GetLiveRoomPopupWindowRsp()
        {
        }
    }
}

#pragma warning disable 0169, 0649

namespace ZENTERIX
{
    /// <summary>
    /// Pairs a nested UserId at tag 0 with the long lPid at tag 1.
    /// </summary>
    public sealed class GetOneUserGuardianReq : global::Wup.Jce.JceStruct
    {
        private long _lPid;

        public ZENTERIX.UserId tUid { get; set;}

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value;  }
        } 

        /// <summary>
        /// Writes tUid before lPid in ascending tag order, the same order ReadFrom consumes them.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tUid, 0);
            _os.Write(lPid, 1);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The cast is needed because this Read overload is not typed to UserId; a missing tag
            // 0 leaves tUid as it was, null on a fresh instance.
            tUid = (ZENTERIX.UserId)_is.Read(tUid, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(tUid, "tUid");
            _disp.Display(lPid, "lPid");
        }

        public GetOneUserGuardianReq()
        {
        }
    }
}

#pragma warning disable 0169, 0649

namespace ZENTERIX
{
    /// <summary>
    /// Two longs, lPid at tag 0 and lUid at tag 1, both starting at 0.
    /// </summary>
    public sealed class GetOnTvBigAwardItemsReq : global::Wup.Jce.JceStruct
    {
        private long _lPid;

        private long _lUid;

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value;  }
        } 

        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value;  }
        } 

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(lUid, 1);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // When a tag is absent the passed-in value comes back, so a missing lPid or lUid keeps
            // what the instance held, 0 on a fresh one.
            lPid = _is.Read(lPid, 0, false);
            lUid = _is.Read(lUid, 1, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(lPid, "lPid");
            _disp.Display(lUid, "lUid");
        }

        public GetOnTvBigAwardItemsReq()
        {
        }
    }
}

#pragma warning disable 0169, 0649

namespace ZENTERIX
{
    /// <summary>
    /// Holds a single list of onTvBigAwardItem at tag 0 and nothing else.
    /// </summary>
    public sealed class GetOnTvBigAwardItemsRsp : global::Wup.Jce.JceStruct
    {

        public System.Collections.Generic.List<ZENTERIX.onTvBigAwardItem> vTvBigAwardItems { get; set;} 

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(vTvBigAwardItems, 0);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // If tag 0 is absent, vTvBigAwardItems keeps its prior value, null on a fresh
            // instance; a list that is present but empty decodes as an empty list.
            vTvBigAwardItems = (System.Collections.Generic.List<ZENTERIX.onTvBigAwardItem>)_is.Read(vTvBigAwardItems, 0, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            // JceDisplayer prints the whole list under the vTvBigAwardItems label at depth _level.
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(vTvBigAwardItems, "vTvBigAwardItems");
        }

        public GetOnTvBigAwardItemsRsp()
        {
        }
    }
}

#pragma warning disable 0169, 0649

namespace ZENTERIX
{
    /// <summary>
    /// The nested user object is named tId here, while tag 1 holds a separate long lUid; the two
    /// are written and read independently.
    /// </summary>
    public sealed class GetRelationReq : global::Wup.Jce.JceStruct
    {
        private long _lUid;

        public ZENTERIX.UserId tId { get; set;}

        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value;  }
        } 

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lUid, 1);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The cast is needed because this Read overload is not typed to UserId; if tag 0 is
            // missing the prior tId is kept.
            tId = (ZENTERIX.UserId)_is.Read(tId, 0, false);
            lUid = _is.Read(lUid, 1, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(tId, "tId");
            _disp.Display(lUid, "lUid");
        }

        public GetRelationReq()
        {
        }
    }
}

#pragma warning disable 0169, 0649

namespace ZENTERIX
{
    /// <summary>
    /// Wraps one RelationItem at tag 0; its contents are encoded by RelationItem's own WriteTo and
    /// ReadFrom.
    /// </summary>
    public sealed class GetRelationRsp : global::Wup.Jce.JceStruct
    {
        public ZENTERIX.RelationItem tItem { get; set;}

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tItem, 0);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // A missing tag 0 leaves tItem as it was, null on a new instance, so callers see null
            // rather than an empty RelationItem.
            tItem = (ZENTERIX.RelationItem)_is.Read(tItem, 0, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(tItem, "tItem");
        }

        public GetRelationRsp()
        {
        }
    }
}

#pragma warning disable 0169, 0649

namespace ZENTERIX
{
    /// <summary>
    /// Six fields on tags 0 to 5: a UserId, three longs and two ints.
    /// </summary>
    public sealed class GetRemainBeanNumReq : global::Wup.Jce.JceStruct
    {
        private long _lTopSid;

        private long _lSubSid;

        private long _lPid;

        private int _iUnitId;

        private int _iBetOdds;

        public ZENTERIX.UserId tId { get; set;}

        public long lTopSid
        {
            get { return _lTopSid; }
            set { _lTopSid = value;  }
        } 

        public long lSubSid
        {
            get { return _lSubSid; }
            set { _lSubSid = value;  }
        } 

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value;  }
        } 

        public int iUnitId
        {
            get { return _iUnitId; }
            set { _iUnitId = value;  }
        } 

        public int iBetOdds
        {
            get { return _iBetOdds; }
            set { _iBetOdds = value;  }
        } 

        /// <summary>
        /// Tag numbers follow declaration order; a new field needs a new tag rather than a
        /// renumbering, because the reading side looks fields up by tag.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lTopSid, 1);
            _os.Write(lSubSid, 2);
            _os.Write(lPid, 3);
            _os.Write(iUnitId, 4);
            _os.Write(iBetOdds, 5);
        }
        /// <summary>
        /// A stream that carries only some tags leaves the rest at their current values; a fresh
        /// instance read from a stream with only tags 0 and 3 fills tId and lPid and keeps lTopSid,
        /// lSubSid, iUnitId and iBetOdds at 0.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (ZENTERIX.UserId)_is.Read(tId, 0, false);
            lTopSid = _is.Read(lTopSid, 1, false);
            lSubSid = _is.Read(lSubSid, 2, false);
            lPid = _is.Read(lPid, 3, false);
            iUnitId = _is.Read(iUnitId, 4, false);
            iBetOdds = _is.Read(iBetOdds, 5, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(tId, "tId");
            _disp.Display(lTopSid, "lTopSid");
            _disp.Display(lSubSid, "lSubSid");
            _disp.Display(lPid, "lPid");
            _disp.Display(iUnitId, "iUnitId");
            _disp.Display(iBetOdds, "iBetOdds");
        }

        public GetRemainBeanNumReq()
        {
        }
    }
}

#pragma warning disable 0169, 0649

namespace ZENTERIX
{
    /// <summary>
    /// Carries a status int at tag 0, an int at tag 1, and remaining and total counts in both int
    /// form (tags 2 and 3) and long form (tags 4 and 5).
    /// </summary>
    public sealed class GetRemainBeanNumRsp : global::Wup.Jce.JceStruct
    {
        private int _iCode;

        private int _iBetType;

        private int _iBetRemainNum;

        private int _iBuyAllNum;

        /// <summary>
        /// The long counts are separate fields from the int ones; nothing in this struct keeps the
        /// two copies equal.
        /// </summary>
        private long _lBetRemainNum;

        private long _lBuyAllNum;

        public int iCode
        {
            get { return _iCode; }
            set { _iCode = value;  }
        } 

        public int iBetType
        {
            get { return _iBetType; }
            set { _iBetType = value;  }
        } 

        public int iBetRemainNum
        {
            get { return _iBetRemainNum; }
            set { _iBetRemainNum = value;  }
        } 

        public int iBuyAllNum
        {
            get { return _iBuyAllNum; }
            set { _iBuyAllNum = value;  }
        } 

        public long lBetRemainNum
        {
            get { return _lBetRemainNum; }
            set { _lBetRemainNum = value;  }
        } 

        public long lBuyAllNum
        {
            get { return _lBuyAllNum; }
            set { _lBuyAllNum = value;  }
        } 

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iCode, 0);
            _os.Write(iBetType, 1);
            _os.Write(iBetRemainNum, 2);
            _os.Write(iBuyAllNum, 3);
            _os.Write(lBetRemainNum, 4);
            _os.Write(lBuyAllNum, 5);
        }
        /// <summary>
        /// Reads tags 0 to 5 in the order WriteTo wrote them; each tag is optional.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
            iBetType = _is.Read(iBetType, 1, false);
            iBetRemainNum = _is.Read(iBetRemainNum, 2, false);
            iBuyAllNum = _is.Read(iBuyAllNum, 3, false);
            // A missing tag 4 or 5 keeps the long count at its current value, so a peer that sends
            // only the int counts leaves lBetRemainNum and lBuyAllNum at 0 on a fresh instance.
            lBetRemainNum = _is.Read(lBetRemainNum, 4, false);
            lBuyAllNum = _is.Read(lBuyAllNum, 5, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(iCode, "iCode");
            _disp.Display(iBetType, "iBetType");
            _disp.Display(iBetRemainNum, "iBetRemainNum");
            _disp.Display(iBuyAllNum, "iBuyAllNum");
            _disp.Display(lBetRemainNum, "lBetRemainNum");
            _disp.Display(lBuyAllNum, "lBuyAllNum");
        }

        public GetRemainBeanNumRsp()
        {
        }
    }
}

#pragma warning disable 0169, 0649

namespace ZENTERIX
{
    /// <summary>
    /// Sends a UserId plus three ints and the sSgin string on tags 0 to 4.
    /// </summary>
    public sealed class GetSequenceReq : global::Wup.Jce.JceStruct
    {
        private int _iSeqNum;

        private int _iFromType;

        private int _iBusinessType;

        /// <summary>
        /// Starts empty, so WriteTo has a string to write at tag 4 unless the property is set to
        /// null.
        /// </summary>
        private string _sSgin = "";

        public ZENTERIX.UserId tId { get; set;}

        public int iSeqNum
        {
            get { return _iSeqNum; }
            set { _iSeqNum = value;  }
        } 

        public int iFromType
        {
            get { return _iFromType; }
            set { _iFromType = value;  }
        } 

        public int iBusinessType
        {
            get { return _iBusinessType; }
            set { _iBusinessType = value;  }
        } 

        public string sSgin
        {
            get { return _sSgin; }
            set { _sSgin = value;  }
        } 

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(iSeqNum, 1);
            _os.Write(iFromType, 2);
            _os.Write(iBusinessType, 3);
            _os.Write(sSgin, 4, true);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The cast is needed because this Read overload is not typed to UserId.
            tId = (ZENTERIX.UserId)_is.Read(tId, 0, false);
            iSeqNum = _is.Read(iSeqNum, 1, false);
            iFromType = _is.Read(iFromType, 2, false);
            iBusinessType = _is.Read(iBusinessType, 3, false);
            // A missing tag 4 keeps sSgin as it was, the empty string on a new instance.
            sSgin = _is.Read(sSgin, 4, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(tId, "tId");
            _disp.Display(iSeqNum, "iSeqNum");
            _disp.Display(iFromType, "iFromType");
            _disp.Display(iBusinessType, "iBusinessType");
            _disp.Display(sSgin, "sSgin");
        }

        public GetSequenceReq()
        {
        }
    }
}

#pragma warning disable 0169, 0649

namespace ZENTERIX
{
    /// <summary>
    /// Returns an int at tag 0 and the sSeq string at tag 1.
    /// </summary>
    public sealed class GetSequenceRsp : global::Wup.Jce.JceStruct
    {
        private int _iRetCode;

        private string _sSeq = "";

        public int iRetCode
        {
            get { return _iRetCode; }
            set { _iRetCode = value;  }
        } 

        public string sSeq
        {
            get { return _sSeq; }
            set { _sSeq = value;  }
        } 

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iRetCode, 0);
            _os.Write(sSeq, 1, true);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iRetCode = _is.Read(iRetCode, 0, false);
            // If tag 1 is absent sSeq stays as it was, the empty string on a new instance, so an
            // empty sequence and a missing one look the same through sSeq alone.
            sSeq = _is.Read(sSeq, 1, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(iRetCode, "iRetCode");
            _disp.Display(sSeq, "sSeq");
        }

        public GetSequenceRsp()
        {
        }
    }
}

#pragma warning disable 0169, 0649

namespace ZENTERIX
{
    /// <summary>
    /// Uses tags 0, 1, 3, 4 and 5; no field maps to tag 2, so WriteTo never emits it and ReadFrom
    /// never looks for it.
    /// </summary>
    public sealed class GetUserTypeRsp : global::Wup.Jce.JceStruct
    {
        private long _lUid;

        private long _lPresenterUid;

        private int _iType;

        private int _iGHManagerType;

        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value;  }
        } 

        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value;  }
        } 

        public int iType
        {
            get { return _iType; }
            set { _iType = value;  }
        } 

        /// <summary>
        /// Nested IsMutedRsp at tag 4, declared between iType and iGHManagerType to match tag
        /// order; it stays null until set or read.
        /// </summary>
        public ZENTERIX.IsMutedRsp tIsMutedRsp { get; set;}

        public int iGHManagerType
        {
            get { return _iGHManagerType; }
            set { _iGHManagerType = value;  }
        } 

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lPresenterUid, 1);
            // The jump from tag 1 to tag 3 must stay as it is, because a reader that expects iType
            // at tag 3 would miss it if it were renumbered to 2.
            _os.Write(iType, 3);
            _os.Write(tIsMutedRsp, 4);
            _os.Write(iGHManagerType, 5);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lPresenterUid = _is.Read(lPresenterUid, 1, false);
            iType = _is.Read(iType, 3, false);
            // The cast is needed because this Read overload is not typed to IsMutedRsp; a missing
            // tag 4 keeps tIsMutedRsp, null on a fresh instance.
            tIsMutedRsp = (ZENTERIX.IsMutedRsp)_is.Read(tIsMutedRsp, 4, false);
            iGHManagerType = _is.Read(iGHManagerType, 5, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            // The labels passed to Display only shape the printed text, not the wire format, so a
            // label can differ from the property name without changing the encoding.
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(lUid, "Uid");
            _disp.Display(lPresenterUid, "lPresenterUid");
            _disp.Display(iType, "iType");
            _disp.Display(tIsMutedRsp, "tIsMutedRsp");
            _disp.Display(iGHManagerType, "iGHManagerType");
        }

        public GetUserTypeRsp()
        {
        }
    }
}

#pragma warning disable 0169, 0649

namespace ZENTERIX
{
    /// <summary>
    /// Four fields on tags 0 to 3: the longs lUid and lPid, the int iGuardLevel and the long
    /// lEndTime.
    /// </summary>
    public sealed class GuardInfo : global::Wup.Jce.JceStruct
    {
        private long _lUid;

        private long _lPid;

        private int _iGuardLevel;

        private long _lEndTime;

        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value;  }
        } 

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value;  }
        } 

        public int iGuardLevel
        {
            get { return _iGuardLevel; }
            set { _iGuardLevel = value;  }
        } 

        public long lEndTime
        {
            get { return _lEndTime; }
            set { _lEndTime = value;  }
        } 

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lPid, 1);
            _os.Write(iGuardLevel, 2);
            _os.Write(lEndTime, 3);
        }
        /// <summary>
        /// Each tag is optional, so a fresh GuardInfo read from a stream without tag 2 reports
        /// iGuardLevel as 0.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lPid = _is.Read(lPid, 1, false);
            iGuardLevel = _is.Read(iGuardLevel, 2, false);
            lEndTime = _is.Read(lEndTime, 3, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(lUid, "Uid");
            _disp.Display(lPid, "lPid");
            _disp.Display(iGuardLevel, "iGuardLevel");
            _disp.Display(lEndTime, "lEndTime");
        }

        public GuardInfo()
        {
        }
    }
}

#pragma warning disable 0169, 0649

namespace ZENTERIX
{
    /// <summary>
    /// Seven fields on tags 0 to 6; sNick is the only string, and lPid comes last at tag 6, after
    /// the two month counters.
    /// </summary>
    public sealed class GuardPresenterInfo : global::Wup.Jce.JceStruct
    {
        private long _lUid;

        /// <summary>
        /// Empty by default, so Display and WriteTo see a string rather than null on a new
        /// instance.
        /// </summary>
        private string _sNick = "";

        private int _iLevel;

        private long _lEndTime;

        private int _iUseMonth;

        private int _iLeftMonth;

        private long _lPid;

        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value;  }
        } 

        public string sNick
        {
            get { return _sNick; }
            set { _sNick = value;  }
        } 

        public int iLevel
        {
            get { return _iLevel; }
            set { _iLevel = value;  }
        } 

        public long lEndTime
        {
            get { return _lEndTime; }
            set { _lEndTime = value;  }
        } 

        public int iUseMonth
        {
            get { return _iUseMonth; }
            set { _iUseMonth = value;  }
        } 

        public int iLeftMonth
        {
            get { return _iLeftMonth; }
            set { _iLeftMonth = value;  }
        } 

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value;  }
        } 

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNick, 1, true);
            _os.Write(iLevel, 2);
            _os.Write(lEndTime, 3);
            _os.Write(iUseMonth, 4);
            _os.Write(iLeftMonth, 5);
            _os.Write(lPid, 6);
        }
        /// <summary>
        /// Reads tags 0 to 6 in the order WriteTo wrote them; the month counters at tags 4 and 5
        /// are read independently, and nothing here checks them against each other or against
        /// lEndTime.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sNick = _is.Read(sNick, 1, false);
            iLevel = _is.Read(iLevel, 2, false);
            lEndTime = _is.Read(lEndTime, 3, false);
            iUseMonth = _is.Read(iUseMonth, 4, false);
            iLeftMonth = _is.Read(iLeftMonth, 5, false);
            lPid = _is.Read(lPid, 6, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(lUid, "lUid");
            _disp.Display(sNick, "sNick");
            _disp.Display(iLevel, "iLevel");
            _disp.Display(lEndTime, "lEndTime");
            _disp.Display(iUseMonth, "iUseMonth");
            _disp.Display(iLeftMonth, "iLeftMonth");
            _disp.Display(lPid, "lPid");
        }

        public GuardPresenterInfo()
        {
        }
    }
}

#pragma warning disable 0169, 0649

#pragma warning disable 649,169,108,114
namespace ZENTERIX
{
  /// <summary>
  /// Internal holder of compile-time constants: three negative int codes and one string.
  /// </summary>
  internal  class Const
    {
        /// <summary>
        /// The three codes are distinct consecutive negatives from -100 down to -102; as const
        /// fields their values are copied into every caller at compile time, so changing one means
        /// rebuilding the code that uses it.
        /// </summary>
        public const int REDIS_CONNECT_FAIL = -100;
        public const int REDIS_COMMAND_FAIL = -101;
        public const int REDIS_RECORD_NOT_EXIST = -102;
        /// <summary>
        /// Also a const, so its value is embedded at each use site when that code is compiled.
        /// </summary>
        public const string UTSMD5KEY = "YOUR_UTS_MD5_KEY";
    }
}

#pragma warning restore 649,169,108,114

#pragma warning disable 0169, 0649

namespace ZENTERIX
{
    /// <summary>
    /// Groups three nested structs, static info at tag 0, dynamic info at tag 1 and reminder info
    /// at tag 2, each of which encodes its own fields.
    /// </summary>
    public sealed class interactiveComInfo : global::Wup.Jce.JceStruct
    {
        public ZENTERIX.interactiveComInfoStatic tStaticInfo { get; set;}

        public ZENTERIX.interactiveComInfoDynamic tDynInfo { get; set;}

        public ZENTERIX.interactiveComInfoReminder tReminderInfo { get; set;}

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // Writes the three parts in tag order; each nested struct's WriteTo runs inside this
            // call.
            _os.Write(tStaticInfo, 0);
            _os.Write(tDynInfo, 1);
            _os.Write(tReminderInfo, 2);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each nested struct is read only if its tag is present; otherwise the property keeps
            // its current value, null on a fresh instance.
            tStaticInfo = (ZENTERIX.interactiveComInfoStatic)_is.Read(tStaticInfo, 0, false);
            tDynInfo = (ZENTERIX.interactiveComInfoDynamic)_is.Read(tDynInfo, 1, false);
            tReminderInfo = (ZENTERIX.interactiveComInfoReminder)_is.Read(tReminderInfo, 2, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(tStaticInfo, "tStaticInfo");
            _disp.Display(tDynInfo, "tDynInfo");
            _disp.Display(tReminderInfo, "tReminderInfo");
        }

        public interactiveComInfo()
        {
        }
    }
}

#pragma warning disable 0169, 0649

namespace ZENTERIX
{
    /// <summary>
    /// The widest struct here: a string-to-string map at tag 0, followed by ints, a bool and a
    /// string on tags 1 to 10.
    /// </summary>
    public sealed class interactiveComInfoDynamic : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// The only field here that starts at a non-default value; since ReadFrom keeps the current
        /// value for a missing tag, a fresh instance read from a stream without tag 2 reports bRed
        /// as true, not false.
        /// </summary>
        private bool _bRed = true;

        private int _iComState;

        private int _iNum;

        private int _iState;

        private string _sText = "";

        private int _iShowType;

        private int _iShowTypeNew;

        private int _iPopFrequency;

        private int _iPopTime;

        private int _iShowInRoom;

        /// <summary>
        /// No initializer, so mStatus is null until it is set or read from tag 0.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> mStatus { get; set;}

        /// <summary>
        /// Properties follow tag order (mStatus 0, iComState 1, bRed 2 and so on), while the
        /// backing fields above list _bRed first; only the tag numbers in WriteTo and ReadFrom set
        /// the wire layout.
        /// </summary>
        public int iComState
        {
            get { return _iComState; }
            set { _iComState = value;  }
        } 

        public bool bRed
        {
            get { return _bRed; }
            set { _bRed = value;  }
        } 

        public int iNum
        {
            get { return _iNum; }
            set { _iNum = value;  }
        } 

        public int iState
        {
            get { return _iState; }
            set { _iState = value;  }
        } 

        public string sText
        {
            get { return _sText; }
            set { _sText = value;  }
        } 

        public int iShowType
        {
            get { return _iShowType; }
            set { _iShowType = value;  }
        } 

        public int iShowTypeNew
        {
            get { return _iShowTypeNew; }
            set { _iShowTypeNew = value;  }
        } 

        public int iPopFrequency
        {
            get { return _iPopFrequency; }
            set { _iPopFrequency = value;  }
        } 

        public int iPopTime
        {
            get { return _iPopTime; }
            set { _iPopTime = value;  }
        } 

        public int iShowInRoom
        {
            get { return _iShowInRoom; }
            set { _iShowInRoom = value;  }
        } 

        /// <summary>
        /// Writes all eleven fields in tag order 0 to 10, with sText at tag 5 the only string
        /// besides the map's keys and values.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(mStatus, 0);
            _os.Write(iComState, 1);
            _os.Write(bRed, 2);
            _os.Write(iNum, 3);
            _os.Write(iState, 4);
            _os.Write(sText, 5, true);
            _os.Write(iShowType, 6);
            _os.Write(iShowTypeNew, 7);
            _os.Write(iPopFrequency, 8);
            _os.Write(iPopTime, 9);
            _os.Write(iShowInRoom, 10);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The cast is needed because this Read overload is not typed to the dictionary; the
            // current mStatus is passed in as the value to keep when tag 0 is absent.
            mStatus = (System.Collections.Generic.Dictionary<string, string>)_is.Read(mStatus, 0, false);
            iComState = _is.Read(iComState, 1, false);
            // Passing the current bRed is what keeps its true default alive when tag 2 is missing.
            bRed = _is.Read(bRed, 2, false);
            iNum = _is.Read(iNum, 3, false);
            iState = _is.Read(iState, 4, false);
            sText = _is.Read(sText, 5, false);
            iShowType = _is.Read(iShowType, 6, false);
            iShowTypeNew = _is.Read(iShowTypeNew, 7, false);
            iPopFrequency = _is.Read(iPopFrequency, 8, false);
            iPopTime = _is.Read(iPopTime, 9, false);
            iShowInRoom = _is.Read(iShowInRoom, 10, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(mStatus, "mStatus");
            _disp.Display(iComState, "iComState");
            _disp.Display(bRed, "bRed");
            _disp.Display(iNum, "iNum");
            _disp.Display(iState, "iState");
            _disp.Display(sText, "sText");
            _disp.Display(iShowType, "iShowType");
            _disp.Display(iShowTypeNew, "iShowTypeNew");
            _disp.Display(iPopFrequency, "iPopFrequency");
            _disp.Display(iPopTime, "iPopTime");
            _disp.Display(iShowInRoom, "iShowInRoom");
        }

        public interactiveComInfoDynamic()
        {
        }
    }
}

#pragma warning disable 0169, 0649

namespace ZENTERIX
{
    /// <summary>
    /// Three strings (tags 0, 1 and 6) and four numeric fields (tags 2 to 5); all three strings
    /// start empty.
    /// </summary>
    public sealed class interactiveComInfoReminder : global::Wup.Jce.JceStruct
    {
        private string _sIcon = "";

        private string _sButton = "";

        private int _iButtonStyle;

        private int _iState;

        private long _lCountdownSecond;

        private long _lNoticeSecond;

        private string _sRedNotice = "";

        public string sIcon
        {
            get { return _sIcon; }
            set { _sIcon = value;  }
        } 

        public string sButton
        {
            get { return _sButton; }
            set { _sButton = value;  }
        } 

        public int iButtonStyle
        {
            get { return _iButtonStyle; }
            set { _iButtonStyle = value;  }
        } 

        public int iState
        {
            get { return _iState; }
            set { _iState = value;  }
        } 

        public long lCountdownSecond
        {
            get { return _lCountdownSecond; }
            set { _lCountdownSecond = value;  }
        } 

        public long lNoticeSecond
        {
            get { return _lNoticeSecond; }
            set { _lNoticeSecond = value;  }
        } 

        public string sRedNotice
        {
            get { return _sRedNotice; }
            set { _sRedNotice = value;  }
        } 

        /// <summary>
        /// String and number tags are interleaved: sIcon and sButton first, then the numbers, then
        /// sRedNotice at tag 6; a reader must use the same numbering.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sIcon, 0, true);
            _os.Write(sButton, 1, true);
            _os.Write(iButtonStyle, 2);
            _os.Write(iState, 3);
            _os.Write(lCountdownSecond, 4);
            _os.Write(lNoticeSecond, 5);
            _os.Write(sRedNotice, 6, true);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sIcon = _is.Read(sIcon, 0, false);
            sButton = _is.Read(sButton, 1, false);
            iButtonStyle = _is.Read(iButtonStyle, 2, false);
            iState = _is.Read(iState, 3, false);
            // lCountdownSecond and lNoticeSecond are plain longs taken as they arrive; nothing in
            // this struct checks their range or how they relate to each other.
            lCountdownSecond = _is.Read(lCountdownSecond, 4, false);
            lNoticeSecond = _is.Read(lNoticeSecond, 5, false);
            sRedNotice = _is.Read(sRedNotice, 6, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(sIcon, "sIcon");
            _disp.Display(sButton, "sButton");
            _disp.Display(iButtonStyle, "iButtonStyle");
            _disp.Display(iState, "iState");
            _disp.Display(lCountdownSecond, "lCountdownSecond");
            _disp.Display(lNoticeSecond, "lNoticeSecond");
            _disp.Display(sRedNotice, "sRedNotice");
        }

        public interactiveComInfoReminder()
        {
        }
    }
}
