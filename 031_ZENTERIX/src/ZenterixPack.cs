/*
 * Defines paired request and response messages that each derive from JceStruct and move their data
 * through the Jce tagged stream format. Every type keeps its fields as properties, writes them to
 * a JceOutputStream in WriteTo under integer tags counted up from 0, reads them back in ReadFrom
 * under the same tags, and prints them through a JceDisplayer in Display. No state is shared
 * between types: each message holds only its own fields. Integer, long, bool and string fields
 * start from values set on private backing fields, while struct, list and dictionary properties
 * start as null.
 */
using System.Collections.Generic;
using Wup.Jce;
namespace ZENTERIX
{
    /// <summary>
    /// Request carrying a UserId and a string-to-string parameter map, serialized at tags 0 and 1.
    /// </summary>
    public sealed class GetDynamicConfigReq : JceStruct
    {
        /// <summary>
        /// Auto-property with no initializer, so it stays null until a caller assigns it or
        /// ReadFrom replaces it.
        /// </summary>
        public UserId tId { get; set; }
        public Dictionary<string, string> mpParams { get; set; }
        /// <summary>
        /// Field order and tag numbers here must match ReadFrom. A peer that reads tag 1 as the map
        /// depends on this numbering, so renumbering breaks old data even if both methods change
        /// together.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            // The dictionary is cast to the non-generic IDictionary so the overload taking
            // IDictionary is chosen rather than a generic or object overload.
            _os.Write((System.Collections.IDictionary)mpParams, 1);
        }
        /// <summary>
        /// Reads tags in the same ascending order WriteTo used. Each Read gets the field's current
        /// value plus the tag and false, and the returned value overwrites the property.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tId = ((UserId)(object)_is.Read<UserId>(tId, 0, false));
            // The generic Read returns the map typed by its argument. The double cast through
            // object converts that result to the concrete Dictionary type the property holds.
            mpParams = ((Dictionary<string, string>)(object)_is.Read<Dictionary<string, string>>(mpParams, 1, false));
        }
        /// <summary>
        /// Writes a labelled dump of each field into the caller's StringBuilder at the given indent
        /// level. The label strings are plain text, so renaming a property does not change them
        /// automatically.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(mpParams, "mpParams");
        }
    }

    /// <summary>
    /// Response holding one string-to-string map at tag 0, the only field this type carries.
    /// </summary>
    public sealed class GetDynamicConfigRsp : JceStruct
    {
        public Dictionary<string, string> mpConfig { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            // A single-field message, so this map is the whole encoded body.
            _os.Write((System.Collections.IDictionary)mpConfig, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // If ReadFrom runs on a reused instance, the existing map object is what gets passed
            // to Read alongside tag 0.
            mpConfig = ((Dictionary<string, string>)(object)_is.Read<Dictionary<string, string>>(mpConfig, 0, false));
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(mpConfig, "mpConfig");
        }
    }

    /// <summary>
    /// Request with a UserId at tag 0, a long at tag 1 and an int at tag 2.
    /// </summary>
    public sealed class GetExpressionEmoticonPackageReq : JceStruct
    {
        public UserId tId { get; set; }

        /// <summary>
        /// The explicit backing field gives lPid a starting value of 0, so a request built without
        /// setting it still writes 0 at tag 1.
        /// </summary>
        private long _lPid = 0L;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        private int _iGid = 0;
        public int iGid
        {
            get { return _iGid; }
            set { _iGid = value; }
        }
        /// <summary>
        /// Writes three values in tag order 0, 1, 2. For example, a request with lPid 5 and iGid 2
        /// encodes tId, then 5 at tag 1, then 2 at tag 2.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(iGid, 2);
        }
        /// <summary>
        /// lPid and iGid use the non-generic Read overloads, which take and return the primitive
        /// type directly, so no cast is needed here, unlike the UserId read.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tId = ((UserId)(object)_is.Read<UserId>(tId, 0, false));
            lPid = (_is.Read(lPid, 1, false));
            iGid = (_is.Read(iGid, 2, false));
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
            _ds.Display(iGid, "iGid");
        }
    }

    /// <summary>
    /// Response with a message string, a list of ExpressionEmoticonPackage items and a list of
    /// strings, at tags 0, 1 and 2.
    /// </summary>
    public sealed class GetExpressionEmoticonPackageRsp : JceStruct
    {
        /// <summary>
        /// Starts as the empty string instead of null, so WriteTo always has a string instance for
        /// tag 0 unless a caller assigns null.
        /// </summary>
        private string _sMessage = "";
        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }
        /// <summary>
        /// Both list properties start null; nothing in this type creates them.
        /// </summary>
        public List<ExpressionEmoticonPackage> vPackage { get; set; }
        public List<string> vAvailable { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            // String fields go through the Write overload that takes an extra boolean after the
            // tag, the same form every string write in these messages uses.
            _os.Write(sMessage, 0, false);
            // Lists are cast to object before writing, which routes them to the object overload of
            // Write instead of a typed one.
            _os.Write((object)vPackage, 1);
            _os.Write((object)vAvailable, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The string read uses the non-generic overload, and the lists below use Read<T> with
            // a cast through object, matching how each was written.
            sMessage = (_is.Read(sMessage, 0, false));
            vPackage = ((List<ExpressionEmoticonPackage>)(object)_is.Read<List<ExpressionEmoticonPackage>>(vPackage, 1, false));
            vAvailable = ((List<string>)(object)_is.Read<List<string>>(vAvailable, 2, false));
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
            _ds.Display(vPackage, "vPackage");
            _ds.Display(vAvailable, "vAvailable");
        }
    }

    /// <summary>
    /// Request with a UserId and three long values at tags 0 through 3.
    /// </summary>
    public sealed class GetGameInfoListReq : JceStruct
    {
        public UserId tId { get; set; }

        private long _lTopSid = 0L;
        public long lTopSid
        {
            get { return _lTopSid; }
            set { _lTopSid = value; }
        }

        private long _lSubSid = 0L;
        public long lSubSid
        {
            get { return _lSubSid; }
            set { _lSubSid = value; }
        }

        private long _lPid = 0L;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        /// <summary>
        /// Four writes in tag order. A request with lTopSid 10, lSubSid 20 and lPid 30 produces tId
        /// at tag 0, then 10, 20 and 30 at tags 1, 2 and 3.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lTopSid, 1);
            _os.Write(lSubSid, 2);
            _os.Write(lPid, 3);
        }
        /// <summary>
        /// Each long is read back under the tag it was written with. Swapping two tags on either
        /// side would silently exchange the values because all three share the long type.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tId = ((UserId)(object)_is.Read<UserId>(tId, 0, false));
            lTopSid = (_is.Read(lTopSid, 1, false));
            lSubSid = (_is.Read(lSubSid, 2, false));
            lPid = (_is.Read(lPid, 3, false));
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lTopSid, "lTopSid");
            _ds.Display(lSubSid, "lSubSid");
            _ds.Display(lPid, "lPid");
        }
    }

    /// <summary>
    /// Response with a list of GameNoticeInfoList entries at tag 0 and an int at tag 1.
    /// </summary>
    public sealed class GetGameInfoListRsp : JceStruct
    {
        public List<GameNoticeInfoList> vGameNoticeInfoList { get; set; }

        /// <summary>
        /// Defaults to 0, so a response built without setting it encodes 0 at tag 1.
        /// </summary>
        private int _iCommission = 0;
        public int iCommission
        {
            get { return _iCommission; }
            set { _iCommission = value; }
        }
        /// <summary>
        /// The list goes first at tag 0 and the int at tag 1. ReadFrom relies on this same pairing.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)vGameNoticeInfoList, 0);
            _os.Write(iCommission, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            vGameNoticeInfoList = ((List<GameNoticeInfoList>)(object)_is.Read<List<GameNoticeInfoList>>(vGameNoticeInfoList, 0, false));
            iCommission = (_is.Read(iCommission, 1, false));
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vGameNoticeInfoList, "vGameNoticeInfoList");
            _ds.Display(iCommission, "iCommission");
        }
    }

    /// <summary>
    /// Request with a UserId at tag 0 and a long at tag 1.
    /// </summary>
    public sealed class GetGuildBaseReq : JceStruct
    {
        public UserId tId { get; set; }

        private long _lGuildId = 0L;
        public long lGuildId
        {
            get { return _lGuildId; }
            set { _lGuildId = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lGuildId, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            tId = ((UserId)(object)_is.Read<UserId>(tId, 0, false));
            lGuildId = (_is.Read(lGuildId, 1, false));
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lGuildId, "lGuildId");
        }
    }

    /// <summary>
    /// Response with an int status, a string and a GuildBaseInfo struct at tags 0, 1 and 2.
    /// </summary>
    public sealed class GetGuildBaseRsp : JceStruct
    {
        /// <summary>
        /// Starts at 0 and is written at tag 0 ahead of the other fields.
        /// </summary>
        private int _iCode = 0;
        public int iCode
        {
            get { return _iCode; }
            set { _iCode = value; }
        }

        private string _sMsg = "";
        public string sMsg
        {
            get { return _sMsg; }
            set { _sMsg = value; }
        }
        /// <summary>
        /// Null until assigned or read; WriteTo passes it to the stream unchanged at tag 2.
        /// </summary>
        public GuildBaseInfo tInfo { get; set; }
        /// <summary>
        /// Writes the int, then the string through its boolean-taking overload, then the struct,
        /// keeping tags 0, 1 and 2 in that order.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
            _os.Write(sMsg, 1, false);
            _os.Write(tInfo, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            iCode = (_is.Read(iCode, 0, false));
            sMsg = (_is.Read(sMsg, 1, false));
            tInfo = ((GuildBaseInfo)(object)_is.Read<GuildBaseInfo>(tInfo, 2, false));
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCode, "iCode");
            _ds.Display(sMsg, "sMsg");
            _ds.Display(tInfo, "tInfo");
        }
    }

    /// <summary>
    /// Request with a UserId and two long values at tags 0, 1 and 2.
    /// </summary>
    public sealed class GetGuildCardReq : JceStruct
    {
        public UserId tId { get; set; }

        private long _lPid = 0L;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        private long _lUid = 0L;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(lUid, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            tId = ((UserId)(object)_is.Read<UserId>(tId, 0, false));
            lPid = (_is.Read(lPid, 1, false));
            lUid = (_is.Read(lUid, 2, false));
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
            _ds.Display(lUid, "lUid");
        }
    }

    /// <summary>
    /// Response that wraps one GuildCard at tag 0.
    /// </summary>
    public sealed class GetGuildCardRsp : JceStruct
    {
        public GuildCard tCard { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tCard, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The GuildCard is read through Read<T> with the current tCard and tag 0, then cast
            // back to GuildCard.
            tCard = ((GuildCard)(object)_is.Read<GuildCard>(tCard, 0, false));
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tCard, "tCard");
        }
    }

    /// <summary>
    /// Request whose tag order differs from the other requests here: the long list takes tag 0 and
    /// the UserId takes tag 1.
    /// </summary>
    public sealed class GetGuildIdReq : JceStruct
    {
        public List<long> vPids { get; set; }
        public UserId tId { get; set; }
        /// <summary>
        /// A request with vPids holding 7 and 9 writes that two-element list at tag 0 and then tId
        /// at tag 1. Putting tId first, as the other requests do, would change the wire layout.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)vPids, 0);
            _os.Write(tId, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            vPids = ((List<long>)(object)_is.Read<List<long>>(vPids, 0, false));
            tId = ((UserId)(object)_is.Read<UserId>(tId, 1, false));
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vPids, "vPids");
            _ds.Display(tId, "tId");
        }
    }

    /// <summary>
    /// Response whose single field is a long-to-long dictionary at tag 0.
    /// </summary>
    public sealed class GetGuildIdRsp : JceStruct
    {
        /// <summary>
        /// Null by default; consumers must handle a message in which this map was never set.
        /// </summary>
        public Dictionary<long, long> mPid2GuildIds { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            // Cast to IDictionary to select the dictionary overload of Write, the same way
            // GetDynamicConfigReq writes its map.
            _os.Write((System.Collections.IDictionary)mPid2GuildIds, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Read<T> rebuilds a Dictionary<long, long> from tag 0, and the double cast turns that
            // result into the property's type.
            mPid2GuildIds = ((Dictionary<long, long>)(object)_is.Read<Dictionary<long, long>>(mPid2GuildIds, 0, false));
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(mPid2GuildIds, "mPid2GuildIds");
        }
    }

    /// <summary>
    /// Request with a UserId and two long values at tags 0, 1 and 2.
    /// </summary>
    public sealed class GetGuildVipIdReq : JceStruct
    {
        public UserId tId { get; set; }

        private long _lUid = 0L;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        private long _lGuildId = 0L;
        public long lGuildId
        {
            get { return _lGuildId; }
            set { _lGuildId = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lUid, 1);
            _os.Write(lGuildId, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            tId = ((UserId)(object)_is.Read<UserId>(tId, 0, false));
            lUid = (_is.Read(lUid, 1, false));
            lGuildId = (_is.Read(lGuildId, 2, false));
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lUid, "lUid");
            _ds.Display(lGuildId, "lGuildId");
        }
    }

    /// <summary>
    /// Response holding a GuildVipId at tag 0. Its property is named tId, but its type is
    /// GuildVipId, not UserId like the requests' tId.
    /// </summary>
    public sealed class GetGuildVipIdRsp : JceStruct
    {
        /// <summary>
        /// The type here differs from the UserId used by same-named properties elsewhere, so code
        /// copying fields between messages by name must check the type.
        /// </summary>
        public GuildVipId tId { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            tId = ((GuildVipId)(object)_is.Read<GuildVipId>(tId, 0, false));
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
        }
    }

    /// <summary>
    /// Paged request with six fields at tags 0 through 5, including two paging ints and a bool.
    /// </summary>
    public sealed class GetGuildVipsReq : JceStruct
    {
        public UserId tId { get; set; }

        private long _lGuildId = 0L;
        public long lGuildId
        {
            get { return _lGuildId; }
            set { _lGuildId = value; }
        }

        private long _lMatchUid = 0L;
        public long lMatchUid
        {
            get { return _lMatchUid; }
            set { _lMatchUid = value; }
        }

        /// <summary>
        /// Both paging ints start at 0. A request that sets neither writes 0 for each at tags 3 and
        /// 4.
        /// </summary>
        private int _iSize = 0;
        public int iSize
        {
            get { return _iSize; }
            set { _iSize = value; }
        }

        private int _iPage = 0;
        public int iPage
        {
            get { return _iPage; }
            set { _iPage = value; }
        }

        /// <summary>
        /// This is the only field in the file with a non-default starting value: true. A new
        /// request therefore writes true at tag 5 unless the caller clears it.
        /// </summary>
        private bool _bDesc = true;
        public bool bDesc
        {
            get { return _bDesc; }
            set { _bDesc = value; }
        }
        /// <summary>
        /// With only tId and lGuildId set, this writes lMatchUid 0, iSize 0, iPage 0 and bDesc true
        /// at tags 2 to 5 after those two.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lGuildId, 1);
            _os.Write(lMatchUid, 2);
            _os.Write(iSize, 3);
            _os.Write(iPage, 4);
            _os.Write(bDesc, 5);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            tId = ((UserId)(object)_is.Read<UserId>(tId, 0, false));
            lGuildId = (_is.Read(lGuildId, 1, false));
            lMatchUid = (_is.Read(lMatchUid, 2, false));
            iSize = (_is.Read(iSize, 3, false));
            iPage = (_is.Read(iPage, 4, false));
            // The bool is read last under tag 5, matching its position in WriteTo.
            bDesc = (_is.Read(bDesc, 5, false));
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lGuildId, "lGuildId");
            _ds.Display(lMatchUid, "lMatchUid");
            _ds.Display(iSize, "iSize");
            _ds.Display(iPage, "iPage");
            _ds.Display(bDesc, "bDesc");
        }
    }

    /// <summary>
    /// Paged response carrying two ints, a list of GuildVipInfo, another int and a GuildVipCfg at
    /// tags 0 through 4.
    /// </summary>
    public sealed class GetGuildVipsRsp : JceStruct
    {
        private int _iSize = 0;
        public int iSize
        {
            get { return _iSize; }
            set { _iSize = value; }
        }

        private int _iPage = 0;
        public int iPage
        {
            get { return _iPage; }
            set { _iPage = value; }
        }
        /// <summary>
        /// The list sits at tag 2 between the paging ints and iTotalVip, so its tag is not its
        /// position among the ints.
        /// </summary>
        public List<GuildVipInfo> vInfos { get; set; }

        private int _iTotalVip = 0;
        public int iTotalVip
        {
            get { return _iTotalVip; }
            set { _iTotalVip = value; }
        }
        public GuildVipCfg tCfg { get; set; }
        /// <summary>
        /// Writes the five fields in declaration order under tags 0 to 4. ReadFrom below uses the
        /// same mapping field by field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iSize, 0);
            _os.Write(iPage, 1);
            _os.Write((object)vInfos, 2);
            _os.Write(iTotalVip, 3);
            _os.Write(tCfg, 4);
        }
        /// <summary>
        /// Ints are read with the non-generic overload and the list and config struct with
        /// Read&lt;T&gt; plus a cast, mirroring the two write styles above.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iSize = (_is.Read(iSize, 0, false));
            iPage = (_is.Read(iPage, 1, false));
            vInfos = ((List<GuildVipInfo>)(object)_is.Read<List<GuildVipInfo>>(vInfos, 2, false));
            iTotalVip = (_is.Read(iTotalVip, 3, false));
            tCfg = ((GuildVipCfg)(object)_is.Read<GuildVipCfg>(tCfg, 4, false));
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iSize, "iSize");
            _ds.Display(iPage, "iPage");
            _ds.Display(vInfos, "vInfos");
            _ds.Display(iTotalVip, "iTotalVip");
            _ds.Display(tCfg, "tCfg");
        }
    }

    /// <summary>
    /// Request with a UserId at tag 0 and a long at tag 1.
    /// </summary>
    public sealed class GetLinkMicPresenterInfoReq : JceStruct
    {
        public UserId tId { get; set; }

        private long _lUid = 0L;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lUid, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            tId = ((UserId)(object)_is.Read<UserId>(tId, 0, false));
            lUid = (_is.Read(lUid, 1, false));
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lUid, "lUid");
        }
    }

    /// <summary>
    /// Response carrying a single list of GameLiveInfo at tag 0.
    /// </summary>
    public sealed class GetLivingInfoByChannelRsp : JceStruct
    {
        public List<GameLiveInfo> vGameLiveInfo { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            // As with the other list fields, the cast to object chooses the object overload of
            // Write.
            _os.Write((object)vGameLiveInfo, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            vGameLiveInfo = ((List<GameLiveInfo>)(object)_is.Read<List<GameLiveInfo>>(vGameLiveInfo, 0, false));
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vGameLiveInfo, "vGameLiveInfo");
        }
    }

    /// <summary>
    /// Request with a UserId at tag 0 and a long at tag 1, the same shape as
    /// GetLinkMicPresenterInfoReq.
    /// </summary>
    public sealed class GetMakeFriendsAnnouncementReq : JceStruct
    {
        public UserId tId { get; set; }

        private long _lUid = 0L;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lUid, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            tId = ((UserId)(object)_is.Read<UserId>(tId, 0, false));
            lUid = (_is.Read(lUid, 1, false));
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lUid, "lUid");
        }
    }

    /// <summary>
    /// Response with two strings at tags 0 and 1, both starting as empty strings.
    /// </summary>
    public sealed class GetMakeFriendsAnnouncementRsp : JceStruct
    {
        private string _sMessage = "";
        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }

        private string _sAnnouncement = "";
        public string sAnnouncement
        {
            get { return _sAnnouncement; }
            set { _sAnnouncement = value; }
        }
        /// <summary>
        /// Both strings use the overload with the trailing boolean. Writing them in the opposite
        /// order with unchanged tags would not alter which tag each value carries.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sMessage, 0, false);
            _os.Write(sAnnouncement, 1, false);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            sMessage = (_is.Read(sMessage, 0, false));
            sAnnouncement = (_is.Read(sAnnouncement, 1, false));
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
            _ds.Display(sAnnouncement, "sAnnouncement");
        }
    }

    /// <summary>
    /// Request with a UserId at tag 0 and a long at tag 1.
    /// </summary>
    public sealed class GetMakeFriendsPKInfoReq : JceStruct
    {
        public UserId tId { get; set; }

        private long _lPid = 0L;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            tId = ((UserId)(object)_is.Read<UserId>(tId, 0, false));
            // The long read passes the current lPid, 0 on a fresh instance, along with tag 1, and
            // the result replaces the field.
            lPid = (_is.Read(lPid, 1, false));
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
        }
    }
}
