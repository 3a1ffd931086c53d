/*
 * Declares message structs that copy their data to and from a tagged binary stream through the
 * JceStruct base class, and render it as named text. In each struct, WriteTo sends every property
 * under a fixed numeric tag, ReadFrom reads the same tags back into the properties, and Display
 * prints each field with its name at a given nesting level. Structs nest inside one another.
 * MotorcadePKNotice carries a MotorcadePKInfo, which holds two MotorcadePKScore values. NobleInfo
 * holds attribute structs, NobleBase holds decoration lists and a level struct, and NewsTicker
 * holds a list of NewsTickerItem. Writing or reading the outer struct walks the whole tree.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Carries three long identifiers under tags 0, 1 and 2. All three are value fields, so a new
    /// instance writes zeros until its properties are set.
    /// </summary>
    public sealed class MotorcadeGatherEndNotice : JceStruct
    {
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

        public long lMotorcadeId
        {
            get
            {
                return _lMotorcadeId;
            }
            set
            {
                _lMotorcadeId = value;
            }
        }

        public long lGatherId
        {
            get
            {
                return _lGatherId;
            }
            set
            {
                _lGatherId = value;
            }
        }

        /// <summary>
        /// Writes each property under the tag that ReadFrom expects for it. For example, lPid = 5,
        /// lMotorcadeId = 7 and lGatherId = 9 go out as tag 0 → 5, tag 1 → 7 and tag 2 → 9. If a
        /// tag number changes here but not in ReadFrom and on every peer, values land in the wrong
        /// field or are not found.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(lMotorcadeId, 1);
            _os.Write(lGatherId, 2);
        }

        /// <summary>
        /// Each Read gets the property's current value and false as the required flag. A tag
        /// missing from the input therefore leaves that property as it was instead of failing; on a
        /// new instance that value is 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            lMotorcadeId = _is.Read(lMotorcadeId, 1, false);
            lGatherId = _is.Read(lGatherId, 2, false);
        }

        /// <summary>
        /// Adds each field with its name, in tag order, through a JceDisplayer set to the given
        /// nesting level. It only reads the properties and changes no state.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(lMotorcadeId, "lMotorcadeId");
            _ds.Display(lGatherId, "lGatherId");
        }

        /// <summary>
        /// Backing fields for the three properties. They are longs, so they start at 0.
        /// </summary>
        private long _lPid;
        private long _lMotorcadeId;
        private long _lGatherId;
    }

    /// <summary>
    /// Holds the same three identifiers as MotorcadeGatherEndNotice under the same tags 0–2, plus
    /// lResponseUid under tag 3.
    /// </summary>
    public sealed class MotorcadeGatherResponseNotice : JceStruct
    {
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

        public long lMotorcadeId
        {
            get
            {
                return _lMotorcadeId;
            }
            set
            {
                _lMotorcadeId = value;
            }
        }

        public long lGatherId
        {
            get
            {
                return _lGatherId;
            }
            set
            {
                _lGatherId = value;
            }
        }

        public long lResponseUid
        {
            get
            {
                return _lResponseUid;
            }
            set
            {
                _lResponseUid = value;
            }
        }
        /// <summary>
        /// Tags 0–2 follow the same order as the end notice and lResponseUid comes last at tag 3.
        /// For example, ids 5, 7, 9 and response uid 11 go out as tags 0 → 5, 1 → 7, 2 → 9, 3 → 11.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(lMotorcadeId, 1);
            _os.Write(lGatherId, 2);
            _os.Write(lResponseUid, 3);
        }

        /// <summary>
        /// Reads the same four tags in the same order as WriteTo. If the input has no tag 3,
        /// lResponseUid keeps its current value, which is 0 on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            lMotorcadeId = _is.Read(lMotorcadeId, 1, false);
            lGatherId = _is.Read(lGatherId, 2, false);
            lResponseUid = _is.Read(lResponseUid, 3, false);
        }

        /// <summary>
        /// Prints the four fields in tag order, each under its property name, at the level passed
        /// in.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(lMotorcadeId, "lMotorcadeId");
            _ds.Display(lGatherId, "lGatherId");
            _ds.Display(lResponseUid, "lResponseUid");
        }

        /// <summary>
        /// Backing fields for the four long properties. All start at 0.
        /// </summary>
        private long _lPid;
        private long _lMotorcadeId;
        private long _lGatherId;
        private long _lResponseUid;
    }

    /// <summary>
    /// Holds the state of a contest between two motorcades: scalar status and timing fields plus
    /// two nested MotorcadePKScore structs. Tag 1 is not used: iStatus is tag 0 and lMotorcadePKId
    /// is tag 2. Fields must therefore be matched by tag number, not by position in the list.
    /// </summary>
    public sealed class MotorcadePKInfo : JceStruct
    {
        public int iStatus
        {
            get
            {
                return _iStatus;
            }
            set
            {
                _iStatus = value;
            }
        }

        public long lMotorcadePKId
        {
            get
            {
                return _lMotorcadePKId;
            }
            set
            {
                _lMotorcadePKId = value;
            }
        }

        /// <summary>
        /// tMyMotorcade and tOpponent are auto-properties with no initializer, so they stay null
        /// until assigned or read. Each is written as a whole nested struct under its own tag, 3
        /// and 4.
        /// </summary>
        public MotorcadePKScore tMyMotorcade { get; set; }
        public MotorcadePKScore tOpponent { get; set; }
        public int iCountdown
        {
            get
            {
                return _iCountdown;
            }
            set
            {
                _iCountdown = value;
            }
        }

        public int iResult
        {
            get
            {
                return _iResult;
            }
            set
            {
                _iResult = value;
            }
        }

        public long lWinScore
        {
            get
            {
                return _lWinScore;
            }
            set
            {
                _lWinScore = value;
            }
        }

        public int iResponse
        {
            get
            {
                return _iResponse;
            }
            set
            {
                _iResponse = value;
            }
        }

        public long lSupportMotorcadeId
        {
            get
            {
                return _lSupportMotorcadeId;
            }
            set
            {
                _lSupportMotorcadeId = value;
            }
        }

        public long lPKTime
        {
            get
            {
                return _lPKTime;
            }
            set
            {
                _lPKTime = value;
            }
        }

        public long lPKEndTime
        {
            get
            {
                return _lPKEndTime;
            }
            set
            {
                _lPKEndTime = value;
            }
        }
        /// <summary>
        /// Writes tags 0 and 2 through 11 in ascending order. Each nested score struct is written
        /// as a single value at its tag. Its own internal tags 0–4 stay inside that value and do
        /// not clash with this struct's tags.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iStatus, 0);
            _os.Write(lMotorcadePKId, 2);
            _os.Write(tMyMotorcade, 3);
            _os.Write(tOpponent, 4);
            _os.Write(iCountdown, 5);
            _os.Write(iResult, 6);
            _os.Write(lWinScore, 7);
            _os.Write(iResponse, 8);
            _os.Write(lSupportMotorcadeId, 9);
            _os.Write(lPKTime, 10);
            _os.Write(lPKEndTime, 11);
        }

        /// <summary>
        /// Reads the same tags as WriteTo, again skipping tag 1. The nested reads pass the current
        /// tMyMotorcade and tOpponent and cast the result back to MotorcadePKScore, because the
        /// struct overload of Read does not return that exact type. Scalars missing from the input
        /// keep their current values.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iStatus = _is.Read(iStatus, 0, false);
            lMotorcadePKId = _is.Read(lMotorcadePKId, 2, false);
            tMyMotorcade = (MotorcadePKScore)_is.Read(tMyMotorcade, 3, false);
            tOpponent = (MotorcadePKScore)_is.Read(tOpponent, 4, false);
            iCountdown = _is.Read(iCountdown, 5, false);
            iResult = _is.Read(iResult, 6, false);
            lWinScore = _is.Read(lWinScore, 7, false);
            iResponse = _is.Read(iResponse, 8, false);
            lSupportMotorcadeId = _is.Read(lSupportMotorcadeId, 9, false);
            lPKTime = _is.Read(lPKTime, 10, false);
            lPKEndTime = _is.Read(lPKEndTime, 11, false);
        }

        /// <summary>
        /// Prints scalars and the two nested score structs in tag order. Each nested struct is
        /// handed to the displayer as one named field.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iStatus, "iStatus");
            _ds.Display(lMotorcadePKId, "lMotorcadePKId");
            _ds.Display(tMyMotorcade, "tMyMotorcade");
            _ds.Display(tOpponent, "tOpponent");
            _ds.Display(iCountdown, "iCountdown");
            _ds.Display(iResult, "iResult");
            _ds.Display(lWinScore, "lWinScore");
            _ds.Display(iResponse, "iResponse");
            _ds.Display(lSupportMotorcadeId, "lSupportMotorcadeId");
            _ds.Display(lPKTime, "lPKTime");
            _ds.Display(lPKEndTime, "lPKEndTime");
        }

        /// <summary>
        /// Backing fields for the scalar properties only. The two nested score structs are
        /// auto-properties and have no field here.
        /// </summary>
        private int _iStatus;
        private long _lMotorcadePKId;
        private int _iCountdown;
        private int _iResult;
        private long _lWinScore;
        private int _iResponse;
        private long _lSupportMotorcadeId;
        private long _lPKTime;
        private long _lPKEndTime;
    }

    /// <summary>
    /// Wraps one MotorcadePKInfo under tag 2, next to a notice type at tag 0 and lPid at tag 1. The
    /// whole contest state travels inside that one nested value.
    /// </summary>
    public sealed class MotorcadePKNotice : JceStruct
    {
        public int iNoticeType
        {
            get
            {
                return _iNoticeType;
            }
            set
            {
                _iNoticeType = value;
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
        /// An auto-property with no initializer, so it is null until assigned or filled by
        /// ReadFrom.
        /// </summary>
        public MotorcadePKInfo tPKInfo { get; set; }

        /// <summary>
        /// Writing the notice writes the nested MotorcadePKInfo. That struct writes its two
        /// MotorcadePKScore structs, and each of those writes its tBaseInfo. One call here emits
        /// the whole tree.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iNoticeType, 0);
            _os.Write(lPid, 1);
            _os.Write(tPKInfo, 2);
        }

        /// <summary>
        /// Mirrors WriteTo tag for tag. The nested info is read with the current tPKInfo passed in
        /// and cast back to MotorcadePKInfo.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iNoticeType = _is.Read(iNoticeType, 0, false);
            lPid = _is.Read(lPid, 1, false);
            tPKInfo = (MotorcadePKInfo)_is.Read(tPKInfo, 2, false);
        }

        /// <summary>
        /// Prints the two scalars, then the nested info struct as a single named field.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iNoticeType, "iNoticeType");
            _ds.Display(lPid, "lPid");
            _ds.Display(tPKInfo, "tPKInfo");
        }

        /// <summary>
        /// Backing fields for the two scalar properties. They start at 0.
        /// </summary>
        private int _iNoticeType;
        private long _lPid;
    }

    /// <summary>
    /// The score of one side of a contest: a nested tBaseInfo at tag 0 and four longs at tags 1–4.
    /// MotorcadePKInfo holds two of these, one per side.
    /// </summary>
    public sealed class MotorcadePKScore : JceStruct
    {
        /// <summary>
        /// An auto-property with no initializer, so it is null until assigned or read.
        /// </summary>
        public MotorcadeBaseInfo tBaseInfo { get; set; }
        public long lPKScore
        {
            get
            {
                return _lPKScore;
            }
            set
            {
                _lPKScore = value;
            }
        }

        public long lGatherId
        {
            get
            {
                return _lGatherId;
            }
            set
            {
                _lGatherId = value;
            }
        }

        public long lMomentumScore
        {
            get
            {
                return _lMomentumScore;
            }
            set
            {
                _lMomentumScore = value;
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
        /// Writes the nested base info first at tag 0, then the four longs in tag order. For
        /// example, lPKScore = 300 and lMomentumScore = 40 go out as tag 1 → 300 and tag 3 → 40.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tBaseInfo, 0);
            _os.Write(lPKScore, 1);
            _os.Write(lGatherId, 2);
            _os.Write(lMomentumScore, 3);
            _os.Write(lPid, 4);
        }

        /// <summary>
        /// Reads tags 0–4 in the order WriteTo wrote them, casting the nested value back to
        /// MotorcadeBaseInfo. Longs missing from the input keep their current values.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tBaseInfo = (MotorcadeBaseInfo)_is.Read(tBaseInfo, 0, false);
            lPKScore = _is.Read(lPKScore, 1, false);
            lGatherId = _is.Read(lGatherId, 2, false);
            lMomentumScore = _is.Read(lMomentumScore, 3, false);
            lPid = _is.Read(lPid, 4, false);
        }

        /// <summary>
        /// Prints the nested base info as one named field, then the four longs.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tBaseInfo, "tBaseInfo");
            _ds.Display(lPKScore, "lPKScore");
            _ds.Display(lGatherId, "lGatherId");
            _ds.Display(lMomentumScore, "lMomentumScore");
            _ds.Display(lPid, "lPid");
        }

        /// <summary>
        /// Backing fields for the four long properties. All start at 0.
        /// </summary>
        private long _lPKScore;
        private long _lGatherId;
        private long _lMomentumScore;
        private long _lPid;
    }

    /// <summary>
    /// The tag layout differs from the gather notices. Here lMotorcadeId is tag 0 and lPid is tag
    /// 2, while MotorcadeGatherEndNotice puts lPid at tag 0. Copying values between these types by
    /// tag number would mix the fields up.
    /// </summary>
    public sealed class MotorcadeRaiseFlagNotice : JceStruct
    {
        public long lMotorcadeId
        {
            get
            {
                return _lMotorcadeId;
            }
            set
            {
                _lMotorcadeId = value;
            }
        }

        public long lGatherId
        {
            get
            {
                return _lGatherId;
            }
            set
            {
                _lGatherId = value;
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
        /// A list of longs with no initializer, so it is null until assigned or read. It is written
        /// as one list value under tag 3.
        /// </summary>
        public List<long> vAdminUid { get; set; }
        public long lMomentumScore
        {
            get
            {
                return _lMomentumScore;
            }
            set
            {
                _lMomentumScore = value;
            }
        }
        /// <summary>
        /// Writes the three ids, then the list at tag 3 and lMomentumScore at tag 4. For example, a
        /// list of two uids is one tag-3 entry, not two separate tags.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lMotorcadeId, 0);
            _os.Write(lGatherId, 1);
            _os.Write(lPid, 2);
            _os.Write(vAdminUid, 3);
            _os.Write(lMomentumScore, 4);
        }

        /// <summary>
        /// Reads the same five tags. The list read passes the current vAdminUid and casts the
        /// result back to List&lt;long&gt;; the scalars fall back to their current values when a
        /// tag is absent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lMotorcadeId = _is.Read(lMotorcadeId, 0, false);
            lGatherId = _is.Read(lGatherId, 1, false);
            lPid = _is.Read(lPid, 2, false);
            vAdminUid = (List<long>)_is.Read(vAdminUid, 3, false);
            lMomentumScore = _is.Read(lMomentumScore, 4, false);
        }

        /// <summary>
        /// Prints the fields in tag order. The list is passed whole to the displayer under the name
        /// vAdminUid.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lMotorcadeId, "lMotorcadeId");
            _ds.Display(lGatherId, "lGatherId");
            _ds.Display(lPid, "lPid");
            _ds.Display(vAdminUid, "vAdminUid");
            _ds.Display(lMomentumScore, "lMomentumScore");
        }

        /// <summary>
        /// Backing fields for the four long properties. The list is an auto-property and has none.
        /// </summary>
        private long _lMotorcadeId;
        private long _lGatherId;
        private long _lPid;
        private long _lMomentumScore;
    }

    /// <summary>
    /// Holds one entry of a mounts catalogue: an id, two text fields, four int settings and four
    /// URL strings, under tags 0–10. All six string fields start as "", so none is null on a new
    /// instance.
    /// </summary>
    public sealed class MountsInfo : JceStruct
    {
        public long lMountsId
        {
            get
            {
                return _lMountsId;
            }
            set
            {
                _lMountsId = value;
            }
        }

        public string sMountsName
        {
            get
            {
                return _sMountsName;
            }
            set
            {
                _sMountsName = value;
            }
        }

        public string sMountsVerb
        {
            get
            {
                return _sMountsVerb;
            }
            set
            {
                _sMountsVerb = value;
            }
        }

        public int iWeight
        {
            get
            {
                return _iWeight;
            }
            set
            {
                _iWeight = value;
            }
        }

        public int iIsStreamer
        {
            get
            {
                return _iIsStreamer;
            }
            set
            {
                _iIsStreamer = value;
            }
        }

        public int iStatus
        {
            get
            {
                return _iStatus;
            }
            set
            {
                _iStatus = value;
            }
        }

        public string sPCZipUrl
        {
            get
            {
                return _sPCZipUrl;
            }
            set
            {
                _sPCZipUrl = value;
            }
        }

        public string sAPPZipUrl
        {
            get
            {
                return _sAPPZipUrl;
            }
            set
            {
                _sAPPZipUrl = value;
            }
        }

        public string sWEBZipUrl
        {
            get
            {
                return _sWEBZipUrl;
            }
            set
            {
                _sWEBZipUrl = value;
            }
        }

        public int iSourceType
        {
            get
            {
                return _iSourceType;
            }
            set
            {
                _iSourceType = value;
            }
        }

        public string sZSZipUrl
        {
            get
            {
                return _sZSZipUrl;
            }
            set
            {
                _sZSZipUrl = value;
            }
        }
        /// <summary>
        /// Strings use the three-argument Write overload with true, while ints and longs use the
        /// two-argument one. A new string field should follow the same pattern, and its tag must be
        /// matched in ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lMountsId, 0);
            _os.Write(sMountsName, 1, true);
            _os.Write(sMountsVerb, 2, true);
            _os.Write(iWeight, 3);
            _os.Write(iIsStreamer, 4);
            _os.Write(iStatus, 5);
            _os.Write(sPCZipUrl, 6, true);
            _os.Write(sAPPZipUrl, 7, true);
            _os.Write(sWEBZipUrl, 8, true);
            _os.Write(iSourceType, 9);
            _os.Write(sZSZipUrl, 10, true);
        }

        /// <summary>
        /// Reads tags 0–10 in order. Each string read passes the property's current value, so on a
        /// new instance a string whose tag is missing stays "".
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lMountsId = _is.Read(lMountsId, 0, false);
            sMountsName = _is.Read(sMountsName, 1, false);
            sMountsVerb = _is.Read(sMountsVerb, 2, false);
            iWeight = _is.Read(iWeight, 3, false);
            iIsStreamer = _is.Read(iIsStreamer, 4, false);
            iStatus = _is.Read(iStatus, 5, false);
            sPCZipUrl = _is.Read(sPCZipUrl, 6, false);
            sAPPZipUrl = _is.Read(sAPPZipUrl, 7, false);
            sWEBZipUrl = _is.Read(sWEBZipUrl, 8, false);
            iSourceType = _is.Read(iSourceType, 9, false);
            sZSZipUrl = _is.Read(sZSZipUrl, 10, false);
        }

        /// <summary>
        /// Prints all eleven fields in tag order under their property names.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lMountsId, "lMountsId");
            _ds.Display(sMountsName, "sMountsName");
            _ds.Display(sMountsVerb, "sMountsVerb");
            _ds.Display(iWeight, "iWeight");
            _ds.Display(iIsStreamer, "iIsStreamer");
            _ds.Display(iStatus, "iStatus");
            _ds.Display(sPCZipUrl, "sPCZipUrl");
            _ds.Display(sAPPZipUrl, "sAPPZipUrl");
            _ds.Display(sWEBZipUrl, "sWEBZipUrl");
            _ds.Display(iSourceType, "iSourceType");
            _ds.Display(sZSZipUrl, "sZSZipUrl");
        }

        /// <summary>
        /// Backing fields for the eleven properties, with every string preset to "" and every
        /// number starting at 0.
        /// </summary>
        private long _lMountsId;
        private string _sMountsName = "";
        private string _sMountsVerb = "";
        private int _iWeight;
        private int _iIsStreamer;
        private int _iStatus;
        private string _sPCZipUrl = "";
        private string _sAPPZipUrl = "";
        private string _sWEBZipUrl = "";
        private int _iSourceType;
        private string _sZSZipUrl = "";
    }

    /// <summary>
    /// Holds a single list of NewsTickerItem entries under tag 0. It has no other data, and the
    /// list is null until assigned or read.
    /// </summary>
    public sealed class NewsTicker : JceStruct
    {
        public List<NewsTickerItem> vItem { get; set; }
        /// <summary>
        /// The whole list, with each item's own tags inside, is written as one value under tag 0.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vItem, 0);
        }

        /// <summary>
        /// Reads tag 0 back, passing the current list and casting the result to
        /// List&lt;NewsTickerItem&gt;. When the tag is absent, vItem keeps whatever it held before.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            vItem = (List<NewsTickerItem>)_is.Read(vItem, 0, false);
        }

        /// <summary>
        /// Prints the list as one named field at the given nesting level.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vItem, "vItem");
        }
    }

    /// <summary>
    /// Holds two strings, sContent at tag 0 and sColor at tag 1. Both start as "", so an item built
    /// without setting them still has non-null text.
    /// </summary>
    public sealed class NewsTickerItem : JceStruct
    {
        public string sContent
        {
            get
            {
                return _sContent;
            }
            set
            {
                _sContent = value;
            }
        }

        public string sColor
        {
            get
            {
                return _sColor;
            }
            set
            {
                _sColor = value;
            }
        }
        /// <summary>
        /// Both fields are strings, so both use the three-argument Write overload with true.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sContent, 0, true);
            _os.Write(sColor, 1, true);
        }

        /// <summary>
        /// Reads tags 0 and 1. A missing tag leaves that string at its current value, which is ""
        /// on a new item.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sContent = _is.Read(sContent, 0, false);
            sColor = _is.Read(sColor, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sContent, "sContent");
            _ds.Display(sColor, "sColor");
        }

        /// <summary>
        /// Preset to "" so the string properties return non-null text before any assignment or
        /// read.
        /// </summary>
        private string _sContent = "";
        private string _sColor = "";
    }

    /// <summary>
    /// The largest struct here, with 23 properties under tags 0 to 22 in an unbroken sequence. It
    /// mixes ids, times and flags with four strings, two lists of DecorationInfo and a nested
    /// NobleLevelInfo.
    /// </summary>
    public sealed class NobleBase : JceStruct
    {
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

        public string sName
        {
            get
            {
                return _sName;
            }
            set
            {
                _sName = value;
            }
        }

        public int iPet
        {
            get
            {
                return _iPet;
            }
            set
            {
                _iPet = value;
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

        public long lStartTime
        {
            get
            {
                return _lStartTime;
            }
            set
            {
                _lStartTime = value;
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

        public int iLeftDay
        {
            get
            {
                return _iLeftDay;
            }
            set
            {
                _iLeftDay = value;
            }
        }

        public int iStatus
        {
            get
            {
                return _iStatus;
            }
            set
            {
                _iStatus = value;
            }
        }

        public int iOpenFlag
        {
            get
            {
                return _iOpenFlag;
            }
            set
            {
                _iOpenFlag = value;
            }
        }

        public int iMonths
        {
            get
            {
                return _iMonths;
            }
            set
            {
                _iMonths = value;
            }
        }

        public string sPNickName
        {
            get
            {
                return _sPNickName;
            }
            set
            {
                _sPNickName = value;
            }
        }

        public long lShortSid
        {
            get
            {
                return _lShortSid;
            }
            set
            {
                _lShortSid = value;
            }
        }

        public int iSourceType
        {
            get
            {
                return _iSourceType;
            }
            set
            {
                _iSourceType = value;
            }
        }

        /// <summary>
        /// Despite the i prefix, this property and its backing field _iPayType are both long. The
        /// Write and Read calls at tag 17 pick the long overloads from that type, so changing one
        /// declaration without the other alters which overload runs.
        /// </summary>
        public long iPayType
        {
            get
            {
                return _iPayType;
            }
            set
            {
                _iPayType = value;
            }
        }

        public string sLogoUrl
        {
            get
            {
                return _sLogoUrl;
            }
            set
            {
                _sLogoUrl = value;
            }
        }

        /// <summary>
        /// Both decoration lists have no initializer, so they are null until assigned or read. They
        /// are written as separate list values under tags 19 and 20.
        /// </summary>
        public List<DecorationInfo> vDecorationPrefix { get; set; }
        public List<DecorationInfo> vDecorationSuffix { get; set; }
        public int iScreenType
        {
            get
            {
                return _iScreenType;
            }
            set
            {
                _iScreenType = value;
            }
        }

        /// <summary>
        /// A nested struct under tag 22, null until assigned or read.
        /// </summary>
        public NobleLevelInfo tLevel { get; set; }
        /// <summary>
        /// Writes all 23 tags in ascending order. The four strings (tags 1, 3, 14 and 18) use the
        /// three-argument overload; the two lists and tLevel are each written as one value at their
        /// tag.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNickName, 1, true);
            _os.Write(iLevel, 2);
            _os.Write(sName, 3, true);
            _os.Write(iPet, 4);
            _os.Write(lPid, 5);
            _os.Write(lTid, 6);
            _os.Write(lSid, 7);
            _os.Write(lStartTime, 8);
            _os.Write(lEndTime, 9);
            _os.Write(iLeftDay, 10);
            _os.Write(iStatus, 11);
            _os.Write(iOpenFlag, 12);
            _os.Write(iMonths, 13);
            _os.Write(sPNickName, 14, true);
            _os.Write(lShortSid, 15);
            _os.Write(iSourceType, 16);
            _os.Write(iPayType, 17);
            _os.Write(sLogoUrl, 18, true);
            _os.Write(vDecorationPrefix, 19);
            _os.Write(vDecorationSuffix, 20);
            _os.Write(iScreenType, 21);
            _os.Write(tLevel, 22);
        }

        /// <summary>
        /// Reads tags 0–22 in the same order as WriteTo. List and struct reads cast the result back
        /// to the property's type; every other property keeps its current value when its tag is
        /// missing.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sNickName = _is.Read(sNickName, 1, false);
            iLevel = _is.Read(iLevel, 2, false);
            sName = _is.Read(sName, 3, false);
            iPet = _is.Read(iPet, 4, false);
            lPid = _is.Read(lPid, 5, false);
            lTid = _is.Read(lTid, 6, false);
            lSid = _is.Read(lSid, 7, false);
            lStartTime = _is.Read(lStartTime, 8, false);
            lEndTime = _is.Read(lEndTime, 9, false);
            iLeftDay = _is.Read(iLeftDay, 10, false);
            iStatus = _is.Read(iStatus, 11, false);
            iOpenFlag = _is.Read(iOpenFlag, 12, false);
            iMonths = _is.Read(iMonths, 13, false);
            sPNickName = _is.Read(sPNickName, 14, false);
            lShortSid = _is.Read(lShortSid, 15, false);
            iSourceType = _is.Read(iSourceType, 16, false);
            iPayType = _is.Read(iPayType, 17, false);
            sLogoUrl = _is.Read(sLogoUrl, 18, false);
            vDecorationPrefix = (List<DecorationInfo>)_is.Read(vDecorationPrefix, 19, false);
            vDecorationSuffix = (List<DecorationInfo>)_is.Read(vDecorationSuffix, 20, false);
            iScreenType = _is.Read(iScreenType, 21, false);
            tLevel = (NobleLevelInfo)_is.Read(tLevel, 22, false);
        }

        /// <summary>
        /// Prints all 23 fields in tag order. The lists and tLevel are passed whole to the
        /// displayer.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(iLevel, "iLevel");
            _ds.Display(sName, "sName");
            _ds.Display(iPet, "iPet");
            _ds.Display(lPid, "lPid");
            _ds.Display(lTid, "lTid");
            _ds.Display(lSid, "lSid");
            _ds.Display(lStartTime, "lStartTime");
            _ds.Display(lEndTime, "lEndTime");
            _ds.Display(iLeftDay, "iLeftDay");
            _ds.Display(iStatus, "iStatus");
            _ds.Display(iOpenFlag, "iOpenFlag");
            _ds.Display(iMonths, "iMonths");
            _ds.Display(sPNickName, "sPNickName");
            _ds.Display(lShortSid, "lShortSid");
            _ds.Display(iSourceType, "iSourceType");
            _ds.Display(iPayType, "iPayType");
            _ds.Display(sLogoUrl, "sLogoUrl");
            _ds.Display(vDecorationPrefix, "vDecorationPrefix");
            _ds.Display(vDecorationSuffix, "vDecorationSuffix");
            _ds.Display(iScreenType, "iScreenType");
            _ds.Display(tLevel, "tLevel");
        }

        /// <summary>
        /// The backing fields are grouped by type, not by tag. Their declaration order has no
        /// effect on the stream; only the tag numbers in WriteTo and ReadFrom count.
        /// </summary>
        private long _lUid;
        private int _iLevel;
        private int _iPet;
        private long _lPid;
        private long _lTid;
        private long _lSid;
        private long _lStartTime;
        private long _lEndTime;
        private int _iLeftDay;
        private int _iStatus;
        private int _iOpenFlag;
        private int _iMonths;
        private long _lShortSid;
        private int _iSourceType;
        private long _iPayType;
        private int _iScreenType;
        private string _sNickName = "";
        private string _sName = "";
        private string _sPNickName = "";
        private string _sLogoUrl = "";
    }

    /// <summary>
    /// Holds ids, a validity value, a name and several int settings under tags 0–8, plus two nested
    /// attribute structs at tags 9 and 10.
    /// </summary>
    public sealed class NobleInfo : JceStruct
    {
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

        public long lValidDate
        {
            get
            {
                return _lValidDate;
            }
            set
            {
                _lValidDate = value;
            }
        }

        public string sNobleName
        {
            get
            {
                return _sNobleName;
            }
            set
            {
                _sNobleName = value;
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

        public int iNoblePet
        {
            get
            {
                return _iNoblePet;
            }
            set
            {
                _iNoblePet = value;
            }
        }

        public int iNobleStatus
        {
            get
            {
                return _iNobleStatus;
            }
            set
            {
                _iNobleStatus = value;
            }
        }

        public int iNobleType
        {
            get
            {
                return _iNobleType;
            }
            set
            {
                _iNobleType = value;
            }
        }

        public int iRemainDays
        {
            get
            {
                return _iRemainDays;
            }
            set
            {
                _iRemainDays = value;
            }
        }

        /// <summary>
        /// Both nested attribute structs are auto-properties with no initializer, so they are null
        /// until assigned or read.
        /// </summary>
        public NobleLevelAttr tLevelAttr { get; set; }
        public NoblePetAttr tPetAttr { get; set; }
        /// <summary>
        /// Writes tags 0–10 in order. sNobleName is the only string and uses the three-argument
        /// overload, and the two attribute structs are written whole at tags 9 and 10.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lPid, 1);
            _os.Write(lValidDate, 2);
            _os.Write(sNobleName, 3, true);
            _os.Write(iNobleLevel, 4);
            _os.Write(iNoblePet, 5);
            _os.Write(iNobleStatus, 6);
            _os.Write(iNobleType, 7);
            _os.Write(iRemainDays, 8);
            _os.Write(tLevelAttr, 9);
            _os.Write(tPetAttr, 10);
        }

        /// <summary>
        /// Reads the same eleven tags. The two nested reads cast the result back to NobleLevelAttr
        /// and NoblePetAttr, and the scalars keep their current values when a tag is absent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lPid = _is.Read(lPid, 1, false);
            lValidDate = _is.Read(lValidDate, 2, false);
            sNobleName = _is.Read(sNobleName, 3, false);
            iNobleLevel = _is.Read(iNobleLevel, 4, false);
            iNoblePet = _is.Read(iNoblePet, 5, false);
            iNobleStatus = _is.Read(iNobleStatus, 6, false);
            iNobleType = _is.Read(iNobleType, 7, false);
            iRemainDays = _is.Read(iRemainDays, 8, false);
            tLevelAttr = (NobleLevelAttr)_is.Read(tLevelAttr, 9, false);
            tPetAttr = (NoblePetAttr)_is.Read(tPetAttr, 10, false);
        }

        /// <summary>
        /// Prints the scalar fields, then the two attribute structs as single named fields.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(lPid, "lPid");
            _ds.Display(lValidDate, "lValidDate");
            _ds.Display(sNobleName, "sNobleName");
            _ds.Display(iNobleLevel, "iNobleLevel");
            _ds.Display(iNoblePet, "iNoblePet");
            _ds.Display(iNobleStatus, "iNobleStatus");
            _ds.Display(iNobleType, "iNobleType");
            _ds.Display(iRemainDays, "iRemainDays");
            _ds.Display(tLevelAttr, "tLevelAttr");
            _ds.Display(tPetAttr, "tPetAttr");
        }

        /// <summary>
        /// Backing fields for the scalar properties. sNobleName starts as "" and the numbers start
        /// at 0.
        /// </summary>
        private long _lUid;
        private long _lPid;
        private long _lValidDate;
        private int _iNobleLevel;
        private int _iNoblePet;
        private int _iNobleStatus;
        private int _iNobleType;
        private int _iRemainDays;
        private string _sNobleName = "";
    }

    /// <summary>
    /// Five scalar fields under tags 0–4, with no strings, lists or nested structs. A new instance
    /// serializes as all zeros.
    /// </summary>
    public sealed class NobleLevelAttr : JceStruct
    {
        public int iAttrType
        {
            get
            {
                return _iAttrType;
            }
            set
            {
                _iAttrType = value;
            }
        }

        public long lValidDate
        {
            get
            {
                return _lValidDate;
            }
            set
            {
                _lValidDate = value;
            }
        }

        public int iAttrStatus
        {
            get
            {
                return _iAttrStatus;
            }
            set
            {
                _iAttrStatus = value;
            }
        }

        public int iProgress
        {
            get
            {
                return _iProgress;
            }
            set
            {
                _iProgress = value;
            }
        }

        public int iTask
        {
            get
            {
                return _iTask;
            }
            set
            {
                _iTask = value;
            }
        }
        /// <summary>
        /// Writes the five fields in tag order. For example, iAttrType = 2, iProgress = 50 and
        /// iTask = 3 go out as tag 0 → 2, tag 3 → 50 and tag 4 → 3.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iAttrType, 0);
            _os.Write(lValidDate, 1);
            _os.Write(iAttrStatus, 2);
            _os.Write(iProgress, 3);
            _os.Write(iTask, 4);
        }

        /// <summary>
        /// Reads tags 0–4 back into the same properties. Any tag missing from the input leaves its
        /// property at its current value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iAttrType = _is.Read(iAttrType, 0, false);
            lValidDate = _is.Read(lValidDate, 1, false);
            iAttrStatus = _is.Read(iAttrStatus, 2, false);
            iProgress = _is.Read(iProgress, 3, false);
            iTask = _is.Read(iTask, 4, false);
        }

        /// <summary>
        /// Prints the five fields in tag order under their property names.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iAttrType, "iAttrType");
            _ds.Display(lValidDate, "lValidDate");
            _ds.Display(iAttrStatus, "iAttrStatus");
            _ds.Display(iProgress, "iProgress");
            _ds.Display(iTask, "iTask");
        }

        private int _iAttrType;
        private long _lValidDate;
        private int _iAttrStatus;
        private int _iProgress;
        private int _iTask;
    }
}
