/*
 * Declares message payload classes for the Wup.Jce tagged format, each a sealed JceStruct whose
 * three overrides share one field-to-tag table. WriteTo passes every field to a JceOutputStream
 * under a fixed numeric tag. ReadFrom pulls each field from a JceInputStream by the same tag and
 * assigns the result back to the property. Display hands each value with its property name to a
 * JceDisplayer for text output. Some classes nest others: the master skill profile holds a list of
 * AccompanyTag, the dispatch notice holds an invitation and a skill profile, and each Req class
 * puts a UserId at tag 0.
 */
using System;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Profile of one master for one skill, using tags 0 through 9 with no gaps. The scalars and
    /// strings have private backing fields, and the three strings start as empty strings. vTags is
    /// an auto-property, so it is null on a new instance until it is assigned or filled by
    /// ReadFrom.
    /// </summary>
    public sealed class AccompanyMasterSkillProfile : JceStruct
    {
        /// <summary>
        /// lMasterUid is a 64-bit long. The same name and width appear in
        /// ACSendPairingInvitationResultNotice and ACSendPairingInvitationToCustomerReq, although
        /// those classes use other tags.
        /// </summary>
        public long lMasterUid { get { return _lMasterUid; } set { _lMasterUid = value; } }
        public int iSkillId { get { return _iSkillId; } set { _iSkillId = value; } }
        public string sLevel { get { return _sLevel; } set { _sLevel = value; } }
        public int iOrderCount { get { return _iOrderCount; } set { _iOrderCount = value; } }
        public int iPrice { get { return _iPrice; } set { _iPrice = value; } }
        public string sVoiceIntro { get { return _sVoiceIntro; } set { _sVoiceIntro = value; } }
        /// <summary>
        /// Elements are AccompanyTag structs, and AccompanyTag's own WriteTo and ReadFrom define
        /// their inner tags 0 to 2.
        /// </summary>
        public System.Collections.Generic.List<AccompanyTag> vTags { get; set; }
        public int iVoiceLength { get { return _iVoiceLength; } set { _iVoiceLength = value; } }
        public string sSkillLicense { get { return _sSkillLicense; } set { _sSkillLicense = value; } }
        public int iStar { get { return _iStar; } set { _iStar = value; } }
        /// <summary>
        /// Fields are written in ascending tag order. The tag, not the position, is what pairs each
        /// value with ReadFrom, so renumbering a field here breaks that pairing unless ReadFrom and
        /// any peer decoding the same layout change with it.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lMasterUid, 0);
            _os.Write(iSkillId, 1);
            // String writes take a third argument of true, unlike the numeric writes. Every string
            // field in this file is written this way.
            _os.Write(sLevel, 2, true);
            _os.Write(iOrderCount, 3);
            _os.Write(iPrice, 4);
            _os.Write(sVoiceIntro, 5, true);
            // The cast to object makes the compiler choose the Write(object, int) overload. Every
            // list in this file is written this way, while nested structs go through a JceStruct
            // cast.
            _os.Write((System.Object)vTags, 6);
            _os.Write(iVoiceLength, 7);
            _os.Write(sSkillLicense, 8, true);
            _os.Write(iStar, 9);
        }
        /// <summary>
        /// Each read passes the property's current value and its tag, and the returned value
        /// replaces the property. The false flag is passed for every field, and the tags must match
        /// WriteTo one for one, from 0 (lMasterUid) to 9 (iStar).
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lMasterUid = _is.Read(this.lMasterUid, 0, false);
            this.iSkillId = _is.Read(this.iSkillId, 1, false);
            this.sLevel = _is.Read(this.sLevel, 2, false);
            this.iOrderCount = _is.Read(this.iOrderCount, 3, false);
            this.iPrice = _is.Read(this.iPrice, 4, false);
            this.sVoiceIntro = _is.Read(this.sVoiceIntro, 5, false);
            // The list is passed in under its own type, and the returned object is cast back to
            // List<AccompanyTag>. If the stream yields another runtime type, that cast throws
            // InvalidCastException.
            this.vTags = (System.Collections.Generic.List<AccompanyTag>) _is.Read((System.Collections.Generic.List<AccompanyTag>) this.vTags, 6, false);
            this.iVoiceLength = _is.Read(this.iVoiceLength, 7, false);
            this.sSkillLicense = _is.Read(this.sSkillLicense, 8, false);
            this.iStar = _is.Read(this.iStar, 9, false);
        }
        /// <summary>
        /// Lists the fields in the same order as their tags, each labelled with its property name,
        /// so the text output lines up with WriteTo.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            // A new JceDisplayer wraps the caller's StringBuilder and _level on every call, and
            // nothing is stored on this object between calls.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lMasterUid, "lMasterUid");
            _ds.Display(this.iSkillId, "iSkillId");
            _ds.Display(this.sLevel, "sLevel");
            _ds.Display(this.iOrderCount, "iOrderCount");
            _ds.Display(this.iPrice, "iPrice");
            _ds.Display(this.sVoiceIntro, "sVoiceIntro");
            // The generic overload takes the list's element type, as every list display in this
            // file does.
            _ds.Display<AccompanyTag>(this.vTags, "vTags");
            _ds.Display(this.iVoiceLength, "iVoiceLength");
            _ds.Display(this.sSkillLicense, "sSkillLicense");
            _ds.Display(this.iStar, "iStar");
        }
        #region properties
        /// <summary>
        /// Backing fields for the scalar and string properties. The strings default to empty rather
        /// than null, so a profile written before any assignment still passes non-null strings at
        /// tags 2, 5 and 8.
        /// </summary>
        private long _lMasterUid;
        private int _iSkillId;
        private string _sLevel = "";
        private int _iOrderCount;
        private int _iPrice;
        private string _sVoiceIntro = "";
        private int _iVoiceLength;
        private string _sSkillLicense = "";
        private int _iStar;
        #endregion
    }
    /// <summary>
    /// Describes a requested order by skill, levels, prices, gender, remarks and free-form options,
    /// under tags 0 through 12. Five lists and one dictionary are auto-properties that start null,
    /// and only the int and string properties have backing fields.
    /// </summary>
    public sealed class AccompanyOrderRequirement : JceStruct
    {
        public int iSkillId { get { return _iSkillId; } set { _iSkillId = value; } }
        public System.Collections.Generic.List<string> vSkillLevel { get; set; }
        /// <summary>
        /// iMinPrice, iMaxPrice and the vPrice list are independent fields. Nothing in this class
        /// checks that the minimum is not above the maximum or that vPrice values fall inside that
        /// range.
        /// </summary>
        public int iMinPrice { get { return _iMinPrice; } set { _iMinPrice = value; } }
        public int iMaxPrice { get { return _iMaxPrice; } set { _iMaxPrice = value; } }
        public int iGender { get { return _iGender; } set { _iGender = value; } }
        public string sRemark { get { return _sRemark; } set { _sRemark = value; } }
        public string sSkillName { get { return _sSkillName; } set { _sSkillName = value; } }
        public System.Collections.Generic.List<string> vGameZone { get; set; }
        public System.Collections.Generic.List<int> vPrice { get; set; }
        public System.Collections.Generic.List<string> vRemarkTags { get; set; }
        /// <summary>
        /// Elements are QuickOrderPrice structs whose layout belongs to that type. Unlike vPrice,
        /// which holds bare ints, each element here is a nested struct.
        /// </summary>
        public System.Collections.Generic.List<QuickOrderPrice> vOrderPrice { get; set; }
        /// <summary>
        /// A string-to-string map at tag 11. Keys and values are plain strings with no schema in
        /// this class, so new options can travel in it without adding tags.
        /// </summary>
        public System.Collections.Generic.Dictionary<string,string> mExtraOption { get; set; }
        public string sMasterRemark { get { return _sMasterRemark; } set { _sMasterRemark = value; } }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iSkillId, 0);
            _os.Write((System.Object)vSkillLevel, 1);
            _os.Write(iMinPrice, 2);
            _os.Write(iMaxPrice, 3);
            _os.Write(iGender, 4);
            _os.Write(sRemark, 5, true);
            _os.Write(sSkillName, 6, true);
            _os.Write((System.Object)vGameZone, 7);
            _os.Write((System.Object)vPrice, 8);
            _os.Write((System.Object)vRemarkTags, 9);
            _os.Write((System.Object)vOrderPrice, 10);
            // The map is cast to the non-generic IDictionary so the dictionary overload of Write
            // is chosen, while the lists above go through object.
            _os.Write((System.Collections.IDictionary)mExtraOption, 11);
            _os.Write(sMasterRemark, 12, true);
        }
        /// <summary>
        /// Mirrors WriteTo tag for tag, 0 through 12. Each list and the map is passed in under its
        /// own type, and the returned object is cast back before it is assigned.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iSkillId = _is.Read(this.iSkillId, 0, false);
            this.vSkillLevel = (System.Collections.Generic.List<string>) _is.Read((System.Collections.Generic.List<string>) this.vSkillLevel, 1, false);
            this.iMinPrice = _is.Read(this.iMinPrice, 2, false);
            this.iMaxPrice = _is.Read(this.iMaxPrice, 3, false);
            this.iGender = _is.Read(this.iGender, 4, false);
            this.sRemark = _is.Read(this.sRemark, 5, false);
            this.sSkillName = _is.Read(this.sSkillName, 6, false);
            this.vGameZone = (System.Collections.Generic.List<string>) _is.Read((System.Collections.Generic.List<string>) this.vGameZone, 7, false);
            this.vPrice = (System.Collections.Generic.List<int>) _is.Read((System.Collections.Generic.List<int>) this.vPrice, 8, false);
            this.vRemarkTags = (System.Collections.Generic.List<string>) _is.Read((System.Collections.Generic.List<string>) this.vRemarkTags, 9, false);
            this.vOrderPrice = (System.Collections.Generic.List<QuickOrderPrice>) _is.Read((System.Collections.Generic.List<QuickOrderPrice>) this.vOrderPrice, 10, false);
            // The only dictionary read in this file. The result is cast back to
            // Dictionary<string,string>, the same type the property declares.
            this.mExtraOption = (System.Collections.Generic.Dictionary<System.String,System.String>) _is.Read((System.Collections.Generic.Dictionary<System.String,System.String>) this.mExtraOption, 11, false);
            this.sMasterRemark = _is.Read(this.sMasterRemark, 12, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iSkillId, "iSkillId");
            _ds.Display<System.String>(this.vSkillLevel, "vSkillLevel");
            _ds.Display(this.iMinPrice, "iMinPrice");
            _ds.Display(this.iMaxPrice, "iMaxPrice");
            _ds.Display(this.iGender, "iGender");
            _ds.Display(this.sRemark, "sRemark");
            _ds.Display(this.sSkillName, "sSkillName");
            _ds.Display<System.String>(this.vGameZone, "vGameZone");
            _ds.Display<System.Int32>(this.vPrice, "vPrice");
            _ds.Display<System.String>(this.vRemarkTags, "vRemarkTags");
            _ds.Display<QuickOrderPrice>(this.vOrderPrice, "vOrderPrice");
            // The two type arguments, key and value, select the map overload of Display.
            _ds.Display<System.String,System.String>(this.mExtraOption, "mExtraOption");
            _ds.Display(this.sMasterRemark, "sMasterRemark");
        }
        #region properties
        /// <summary>
        /// Defaults are 0 for the ints and empty for the strings. sMasterRemark, at the last tag
        /// (12), keeps an empty default like the other strings.
        /// </summary>
        private int _iSkillId;
        private int _iMinPrice;
        private int _iMaxPrice;
        private int _iGender;
        private string _sRemark = "";
        private string _sSkillName = "";
        private string _sMasterRemark = "";
        #endregion
    }
    /// <summary>
    /// Notice tying lPid to an order invitation, with master counts, several int time and version
    /// values, iStop, a message and the skill involved. Its tags run 0 and 1, then 3 to 12, and tag
    /// 2 is used on neither the write side nor the read side.
    /// </summary>
    public sealed class AccompanyRoomDispatchOrderNotice : JceStruct
    {
        public long lPid { get { return _lPid; } set { _lPid = value; } }
        /// <summary>
        /// tInvitation and tSkill are auto-properties holding nested structs, so they start null.
        /// They are written and read as whole JceStructs at tags 1 and 12.
        /// </summary>
        public OrderInvitationInfo tInvitation { get; set; }
        public int iAllMasterCount { get { return _iAllMasterCount; } set { _iAllMasterCount = value; } }
        public int iInvitedMasterCount { get { return _iInvitedMasterCount; } set { _iInvitedMasterCount = value; } }
        /// <summary>
        /// iLastSendInvitationTime, iTimestamp and iPublishTime are 32-bit ints, whereas the
        /// pairing classes carry lSendInvitationTime as a long. Keep each type as declared, because
        /// the type decides which Write and Read overload handles the tag.
        /// </summary>
        public int iLastSendInvitationTime { get { return _iLastSendInvitationTime; } set { _iLastSendInvitationTime = value; } }
        public int iVersion { get { return _iVersion; } set { _iVersion = value; } }
        public int iTimestamp { get { return _iTimestamp; } set { _iTimestamp = value; } }
        public int iStop { get { return _iStop; } set { _iStop = value; } }
        public int iPublishTime { get { return _iPublishTime; } set { _iPublishTime = value; } }
        public string sMesasage { get { return _sMesasage; } set { _sMesasage = value; } }
        public int iEscapedSeconds { get { return _iEscapedSeconds; } set { _iEscapedSeconds = value; } }
        public AccompanySkillProfile tSkill { get; set; }
        /// <summary>
        /// The order is lPid at 0 and the invitation at 1, then a jump to 3. Putting a new field at
        /// tag 2 would require this method, ReadFrom and every peer to change together.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            // Nested structs are cast to JceStruct so the struct overload of Write is chosen, and
            // that overload receives tInvitation as it stands.
            _os.Write((JceStruct)this.tInvitation, 1);
            _os.Write(iAllMasterCount, 3);
            _os.Write(iInvitedMasterCount, 4);
            _os.Write(iLastSendInvitationTime, 5);
            _os.Write(iVersion, 6);
            _os.Write(iTimestamp, 7);
            _os.Write(iStop, 8);
            _os.Write(iPublishTime, 9);
            _os.Write(sMesasage, 10, true);
            _os.Write(iEscapedSeconds, 11);
            _os.Write((JceStruct)this.tSkill, 12);
        }
        /// <summary>
        /// Reads the same tags as WriteTo, including the gap at 2. The two nested structs are read
        /// through the generic Read&lt;T&gt; and cast to their concrete types.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lPid = _is.Read(this.lPid, 0, false);
            // Read<OrderInvitationInfo> receives the current tInvitation, and the returned struct,
            // cast to OrderInvitationInfo, replaces it.
            this.tInvitation = (OrderInvitationInfo) _is.Read<OrderInvitationInfo>(this.tInvitation, 1, false);
            this.iAllMasterCount = _is.Read(this.iAllMasterCount, 3, false);
            this.iInvitedMasterCount = _is.Read(this.iInvitedMasterCount, 4, false);
            this.iLastSendInvitationTime = _is.Read(this.iLastSendInvitationTime, 5, false);
            this.iVersion = _is.Read(this.iVersion, 6, false);
            this.iTimestamp = _is.Read(this.iTimestamp, 7, false);
            this.iStop = _is.Read(this.iStop, 8, false);
            this.iPublishTime = _is.Read(this.iPublishTime, 9, false);
            this.sMesasage = _is.Read(this.sMesasage, 10, false);
            this.iEscapedSeconds = _is.Read(this.iEscapedSeconds, 11, false);
            // The last field, tSkill at tag 12, is read the same way as tInvitation, through
            // Read<AccompanySkillProfile>.
            this.tSkill = (AccompanySkillProfile) _is.Read<AccompanySkillProfile>(this.tSkill, 12, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lPid, "lPid");
            _ds.Display<OrderInvitationInfo>(this.tInvitation, "tInvitation");
            _ds.Display(this.iAllMasterCount, "iAllMasterCount");
            _ds.Display(this.iInvitedMasterCount, "iInvitedMasterCount");
            _ds.Display(this.iLastSendInvitationTime, "iLastSendInvitationTime");
            _ds.Display(this.iVersion, "iVersion");
            _ds.Display(this.iTimestamp, "iTimestamp");
            _ds.Display(this.iStop, "iStop");
            _ds.Display(this.iPublishTime, "iPublishTime");
            _ds.Display(this.sMesasage, "sMesasage");
            _ds.Display(this.iEscapedSeconds, "iEscapedSeconds");
            _ds.Display<AccompanySkillProfile>(this.tSkill, "tSkill");
        }
        #region properties
        /// <summary>
        /// Backing fields for the ten scalar and string properties. sMesasage is the only string
        /// among them and defaults to empty.
        /// </summary>
        private long _lPid;
        private int _iAllMasterCount;
        private int _iInvitedMasterCount;
        private int _iLastSendInvitationTime;
        private int _iVersion;
        private int _iTimestamp;
        private int _iStop;
        private int _iPublishTime;
        private string _sMesasage = "";
        private int _iEscapedSeconds;
        #endregion
    }
    /// <summary>
    /// Describes one skill with a numeric id, six strings and a list of remark strings, under tags
    /// 0 through 7. It is the type carried in the dispatch notice's tSkill.
    /// </summary>
    public sealed class AccompanySkillProfile : JceStruct
    {
        public int iId { get { return _iId; } set { _iId = value; } }
        public string sName { get { return _sName; } set { _sName = value; } }
        public string sIcon { get { return _sIcon; } set { _sIcon = value; } }
        public string sDesc { get { return _sDesc; } set { _sDesc = value; } }
        public string sLevel { get { return _sLevel; } set { _sLevel = value; } }
        public string sUnit { get { return _sUnit; } set { _sUnit = value; } }
        public string sGameZone { get { return _sGameZone; } set { _sGameZone = value; } }
        /// <summary>
        /// Unlike AccompanyMasterSkillProfile.vTags, which holds AccompanyTag structs, this is a
        /// list of plain strings, the same element type as AccompanyOrderRequirement.vRemarkTags.
        /// </summary>
        public System.Collections.Generic.List<string> vRemarkTags { get; set; }
        /// <summary>
        /// iId goes first at tag 0, the six strings follow at tags 1 to 6, each with the true flag,
        /// and the list goes last at tag 7.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iId, 0);
            _os.Write(sName, 1, true);
            _os.Write(sIcon, 2, true);
            _os.Write(sDesc, 3, true);
            _os.Write(sLevel, 4, true);
            _os.Write(sUnit, 5, true);
            _os.Write(sGameZone, 6, true);
            _os.Write((System.Object)vRemarkTags, 7);
        }
        /// <summary>
        /// Mirrors WriteTo in tag order. Only the list at tag 7 needs a cast back to
        /// List&lt;string&gt;.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iId = _is.Read(this.iId, 0, false);
            this.sName = _is.Read(this.sName, 1, false);
            this.sIcon = _is.Read(this.sIcon, 2, false);
            this.sDesc = _is.Read(this.sDesc, 3, false);
            this.sLevel = _is.Read(this.sLevel, 4, false);
            this.sUnit = _is.Read(this.sUnit, 5, false);
            this.sGameZone = _is.Read(this.sGameZone, 6, false);
            this.vRemarkTags = (System.Collections.Generic.List<string>) _is.Read((System.Collections.Generic.List<string>) this.vRemarkTags, 7, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iId, "iId");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.sIcon, "sIcon");
            _ds.Display(this.sDesc, "sDesc");
            _ds.Display(this.sLevel, "sLevel");
            _ds.Display(this.sUnit, "sUnit");
            _ds.Display(this.sGameZone, "sGameZone");
            _ds.Display<System.String>(this.vRemarkTags, "vRemarkTags");
        }
        #region properties
        /// <summary>
        /// Only vRemarkTags lacks a backing field and a default. The six strings start empty and
        /// iId starts at 0.
        /// </summary>
        private int _iId;
        private string _sName = "";
        private string _sIcon = "";
        private string _sDesc = "";
        private string _sLevel = "";
        private string _sUnit = "";
        private string _sGameZone = "";
        #endregion
    }
    /// <summary>
    /// The smallest struct here: iTagId with a name and an icon URL string, under tags 0 to 2. It
    /// is the element type of AccompanyMasterSkillProfile.vTags.
    /// </summary>
    public sealed class AccompanyTag : JceStruct
    {
        public int iTagId { get { return _iTagId; } set { _iTagId = value; } }
        public string sName { get { return _sName; } set { _sName = value; } }
        public string sIconUrl { get { return _sIconUrl; } set { _sIconUrl = value; } }
        /// <summary>
        /// Tags 0, 1 and 2 must stay aligned with ReadFrom below and with any peer decoding this
        /// element type.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iTagId, 0);
            _os.Write(sName, 1, true);
            _os.Write(sIconUrl, 2, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iTagId = _is.Read(this.iTagId, 0, false);
            this.sName = _is.Read(this.sName, 1, false);
            this.sIconUrl = _is.Read(this.sIconUrl, 2, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iTagId, "iTagId");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.sIconUrl, "sIconUrl");
        }
        #region properties
        private int _iTagId;
        /// <summary>
        /// Both strings default to empty, so a tag written before assignment passes empty strings
        /// to Write rather than null.
        /// </summary>
        private string _sName = "";
        private string _sIconUrl = "";
        #endregion
    }
    /// <summary>
    /// Four independent int rank values under tags 0 to 3, with no strings or nested data.
    /// </summary>
    public sealed class ACEnterBanner : JceStruct
    {
        public int iWeekHeartStirRank { get { return _iWeekHeartStirRank; } set { _iWeekHeartStirRank = value; } }
        public int iWeekHeartBlockRank { get { return _iWeekHeartBlockRank; } set { _iWeekHeartBlockRank = value; } }
        public int iMasterRank { get { return _iMasterRank; } set { _iMasterRank = value; } }
        public int iACWeekRank { get { return _iACWeekRank; } set { _iACWeekRank = value; } }
        /// <summary>
        /// The backing fields start at 0, so a banner constructed and written without assignments
        /// passes 0 for every tag.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iWeekHeartStirRank, 0);
            _os.Write(iWeekHeartBlockRank, 1);
            _os.Write(iMasterRank, 2);
            _os.Write(iACWeekRank, 3);
        }
        /// <summary>
        /// Reads the four ranks by the same tags as WriteTo, each replacing its property.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iWeekHeartStirRank = _is.Read(this.iWeekHeartStirRank, 0, false);
            this.iWeekHeartBlockRank = _is.Read(this.iWeekHeartBlockRank, 1, false);
            this.iMasterRank = _is.Read(this.iMasterRank, 2, false);
            this.iACWeekRank = _is.Read(this.iACWeekRank, 3, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iWeekHeartStirRank, "iWeekHeartStirRank");
            _ds.Display(this.iWeekHeartBlockRank, "iWeekHeartBlockRank");
            _ds.Display(this.iMasterRank, "iMasterRank");
            _ds.Display(this.iACWeekRank, "iACWeekRank");
        }
        #region properties
        private int _iWeekHeartStirRank;
        private int _iWeekHeartBlockRank;
        private int _iMasterRank;
        private int _iACWeekRank;
        #endregion
    }
    /// <summary>
    /// Request carrying one UserId struct at tag 0. It has no backing fields or properties region,
    /// because its only member is an auto-property, so tId is null until set or read.
    /// </summary>
    public sealed class ACGetUserMasterProfileReq : JceStruct
    {
        public UserId tId{ get; set;}
        public override void WriteTo(JceOutputStream _os)
        {
            // tId is written as a nested struct through the JceStruct overload.
            _os.Write((JceStruct)this.tId, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Read<UserId> receives the current tId and returns the struct that replaces it.
            this.tId = (UserId) _is.Read<UserId>(this.tId, 0, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(this.tId, "tId");
        }
    }
    /// <summary>
    /// Response wrapping one AccompanyMasterProfile at tag 0 in the property named data. Like the
    /// request above, it has a single auto-property that starts null.
    /// </summary>
    public sealed class ACGetUserMasterProfileRsp : JceStruct
    {
        public AccompanyMasterProfile data{ get; set;}
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.data, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The returned struct is cast to AccompanyMasterProfile and replaces data.
            this.data = (AccompanyMasterProfile) _is.Read<AccompanyMasterProfile>(this.data, 0, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<AccompanyMasterProfile>(this.data, "data");
        }
    }
    /// <summary>
    /// Carries lBoss as a long at tag 0 and two lists of longs, vForEffect1 and vForEffect2, at
    /// tags 1 and 2. The lists are auto-properties that start null.
    /// </summary>
    public sealed class ACIntimateUserInteractInfo : JceStruct
    {
        public long lBoss { get { return _lBoss; } set { _lBoss = value; } }
        public System.Collections.Generic.List<long> vForEffect1 { get; set; }
        public System.Collections.Generic.List<long> vForEffect2 { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lBoss, 0);
            _os.Write((System.Object)vForEffect1, 1);
            _os.Write((System.Object)vForEffect2, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.lBoss = _is.Read(this.lBoss, 0, false);
            // The lists are read as List<System.Int64>, which is the same type as the declared
            // List<long>, so the casts match the properties exactly.
            this.vForEffect1 = (System.Collections.Generic.List<System.Int64>) _is.Read((System.Collections.Generic.List<System.Int64>) this.vForEffect1, 1, false);
            this.vForEffect2 = (System.Collections.Generic.List<System.Int64>) _is.Read((System.Collections.Generic.List<System.Int64>) this.vForEffect2, 2, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lBoss, "lBoss");
            _ds.Display<System.Int64>(this.vForEffect1, "vForEffect1");
            _ds.Display<System.Int64>(this.vForEffect2, "vForEffect2");
        }
        #region properties
        private long _lBoss;
        #endregion
    }
    /// <summary>
    /// Result notice for a pairing invitation: the invitation id, iStatus, a message, both parties'
    /// uids, nicknames and avatar URLs, the skill name and order figures, under tags 0 to 12. Every
    /// property has a backing field and every string defaults to empty, so nothing in it starts
    /// null.
    /// </summary>
    public sealed class ACSendPairingInvitationResultNotice : JceStruct
    {
        public string sInvitationId { get { return _sInvitationId; } set { _sInvitationId = value; } }
        public int iStatus { get { return _iStatus; } set { _iStatus = value; } }
        public string sMessage { get { return _sMessage; } set { _sMessage = value; } }
        public long lMasterUid { get { return _lMasterUid; } set { _lMasterUid = value; } }
        public long lCustomerUid { get { return _lCustomerUid; } set { _lCustomerUid = value; } }
        public string sMasterNickName { get { return _sMasterNickName; } set { _sMasterNickName = value; } }
        public string sCustomerNickName { get { return _sCustomerNickName; } set { _sCustomerNickName = value; } }
        public string sMasterAvatarUrl { get { return _sMasterAvatarUrl; } set { _sMasterAvatarUrl = value; } }
        public string sCustomerAvatarUrl { get { return _sCustomerAvatarUrl; } set { _sCustomerAvatarUrl = value; } }
        public string sSkillName { get { return _sSkillName; } set { _sSkillName = value; } }
        public int iOrderNum { get { return _iOrderNum; } set { _iOrderNum = value; } }
        public long lInvitationCardNum { get { return _lInvitationCardNum; } set { _lInvitationCardNum = value; } }
        /// <summary>
        /// lInvitationCardNum and lSendInvitationTime are longs here at tags 11 and 12. The same
        /// names and types sit at tags 2 and 3 in ACSendPairingInvitationToCustomerRsp, so their
        /// tag numbers differ between the two classes.
        /// </summary>
        public long lSendInvitationTime { get { return _lSendInvitationTime; } set { _lSendInvitationTime = value; } }
        public override void WriteTo(JceOutputStream _os)
        {
            // The invitation id leads at tag 0. Master fields take tags 3, 5 and 7 and customer
            // fields take 4, 6 and 8, so each master and customer pair sits side by side.
            _os.Write(sInvitationId, 0, true);
            _os.Write(iStatus, 1);
            _os.Write(sMessage, 2, true);
            _os.Write(lMasterUid, 3);
            _os.Write(lCustomerUid, 4);
            _os.Write(sMasterNickName, 5, true);
            _os.Write(sCustomerNickName, 6, true);
            _os.Write(sMasterAvatarUrl, 7, true);
            _os.Write(sCustomerAvatarUrl, 8, true);
            _os.Write(sSkillName, 9, true);
            _os.Write(iOrderNum, 10);
            _os.Write(lInvitationCardNum, 11);
            _os.Write(lSendInvitationTime, 12);
        }
        /// <summary>
        /// Reads all thirteen tags in the same order as WriteTo, with no nested structs or lists to
        /// cast.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sInvitationId = _is.Read(this.sInvitationId, 0, false);
            this.iStatus = _is.Read(this.iStatus, 1, false);
            this.sMessage = _is.Read(this.sMessage, 2, false);
            this.lMasterUid = _is.Read(this.lMasterUid, 3, false);
            this.lCustomerUid = _is.Read(this.lCustomerUid, 4, false);
            this.sMasterNickName = _is.Read(this.sMasterNickName, 5, false);
            this.sCustomerNickName = _is.Read(this.sCustomerNickName, 6, false);
            this.sMasterAvatarUrl = _is.Read(this.sMasterAvatarUrl, 7, false);
            this.sCustomerAvatarUrl = _is.Read(this.sCustomerAvatarUrl, 8, false);
            this.sSkillName = _is.Read(this.sSkillName, 9, false);
            this.iOrderNum = _is.Read(this.iOrderNum, 10, false);
            this.lInvitationCardNum = _is.Read(this.lInvitationCardNum, 11, false);
            this.lSendInvitationTime = _is.Read(this.lSendInvitationTime, 12, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sInvitationId, "sInvitationId");
            _ds.Display(this.iStatus, "iStatus");
            _ds.Display(this.sMessage, "sMessage");
            _ds.Display(this.lMasterUid, "lMasterUid");
            _ds.Display(this.lCustomerUid, "lCustomerUid");
            _ds.Display(this.sMasterNickName, "sMasterNickName");
            _ds.Display(this.sCustomerNickName, "sCustomerNickName");
            _ds.Display(this.sMasterAvatarUrl, "sMasterAvatarUrl");
            _ds.Display(this.sCustomerAvatarUrl, "sCustomerAvatarUrl");
            _ds.Display(this.sSkillName, "sSkillName");
            _ds.Display(this.iOrderNum, "iOrderNum");
            _ds.Display(this.lInvitationCardNum, "lInvitationCardNum");
            _ds.Display(this.lSendInvitationTime, "lSendInvitationTime");
        }
        #region properties
        private string _sInvitationId = "";
        private int _iStatus;
        private string _sMessage = "";
        private long _lMasterUid;
        private long _lCustomerUid;
        private string _sMasterNickName = "";
        private string _sCustomerNickName = "";
        private string _sMasterAvatarUrl = "";
        private string _sCustomerAvatarUrl = "";
        private string _sSkillName = "";
        private int _iOrderNum;
        private long _lInvitationCardNum;
        private long _lSendInvitationTime;
        #endregion
    }
    /// <summary>
    /// Request led by the caller's UserId at tag 0, followed by a customer uid, a master uid, a
    /// skill id and iOrderNum. The result notice uses the same uid names, but here the customer
    /// comes first: customer at tag 1, master at tag 2.
    /// </summary>
    public sealed class ACSendPairingInvitationToCustomerReq : JceStruct
    {
        public UserId tId{ get; set;}
        public long lCustomerUid { get { return _lCustomerUid; } set { _lCustomerUid = value; } }
        public long lMasterUid { get { return _lMasterUid; } set { _lMasterUid = value; } }
        public int iSkillId { get { return _iSkillId; } set { _iSkillId = value; } }
        public int iOrderNum { get { return _iOrderNum; } set { _iOrderNum = value; } }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(lCustomerUid, 1);
            _os.Write(lMasterUid, 2);
            _os.Write(iSkillId, 3);
            _os.Write(iOrderNum, 4);
        }
        /// <summary>
        /// Mirrors WriteTo. tId goes through the generic struct read, and the four scalars are read
        /// by tags 1 to 4.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId) _is.Read<UserId>(this.tId, 0, false);
            this.lCustomerUid = _is.Read(this.lCustomerUid, 1, false);
            this.lMasterUid = _is.Read(this.lMasterUid, 2, false);
            this.iSkillId = _is.Read(this.iSkillId, 3, false);
            this.iOrderNum = _is.Read(this.iOrderNum, 4, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(this.tId, "tId");
            _ds.Display(this.lCustomerUid, "lCustomerUid");
            _ds.Display(this.lMasterUid, "lMasterUid");
            _ds.Display(this.iSkillId, "iSkillId");
            _ds.Display(this.iOrderNum, "iOrderNum");
        }
        #region properties
        private long _lCustomerUid;
        private long _lMasterUid;
        private int _iSkillId;
        private int _iOrderNum;
        #endregion
    }
    /// <summary>
    /// Response with sMessage, sInvitationId, lInvitationCardNum and lSendInvitationTime at tags 0
    /// to 3. The result notice instead puts sInvitationId at tag 0 and sMessage at tag 2.
    /// </summary>
    public sealed class ACSendPairingInvitationToCustomerRsp : JceStruct
    {
        public string sMessage { get { return _sMessage; } set { _sMessage = value; } }
        public string sInvitationId { get { return _sInvitationId; } set { _sInvitationId = value; } }
        public long lInvitationCardNum { get { return _lInvitationCardNum; } set { _lInvitationCardNum = value; } }
        public long lSendInvitationTime { get { return _lSendInvitationTime; } set { _lSendInvitationTime = value; } }
        /// <summary>
        /// Both strings are written with the true flag and both longs without it, following the
        /// pattern of every class in this file.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sMessage, 0, true);
            _os.Write(sInvitationId, 1, true);
            _os.Write(lInvitationCardNum, 2);
            _os.Write(lSendInvitationTime, 3);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            this.sInvitationId = _is.Read(this.sInvitationId, 1, false);
            this.lInvitationCardNum = _is.Read(this.lInvitationCardNum, 2, false);
            this.lSendInvitationTime = _is.Read(this.lSendInvitationTime, 3, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
            _ds.Display(this.sInvitationId, "sInvitationId");
            _ds.Display(this.lInvitationCardNum, "lInvitationCardNum");
            _ds.Display(this.lSendInvitationTime, "lSendInvitationTime");
        }
        #region properties
        private string _sMessage = "";
        private string _sInvitationId = "";
        private long _lInvitationCardNum;
        private long _lSendInvitationTime;
        #endregion
    }
    /// <summary>
    /// Request carrying tId, lPid and iAddDuration at tags 0 to 2.
    /// </summary>
    public sealed class AddMakeFriendsPKDurationReq : JceStruct
    {
        public UserId tId{ get; set;}
        public long lPid { get { return _lPid; } set { _lPid = value; } }
        /// <summary>
        /// iAddDuration is a plain int with no range or sign check in this class. Whatever value is
        /// set is written as is.
        /// </summary>
        public int iAddDuration { get { return _iAddDuration; } set { _iAddDuration = value; } }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(lPid, 1);
            _os.Write(iAddDuration, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // tId is read through the struct overload, and lPid and iAddDuration are read by tags
            // 1 and 2, matching WriteTo.
            this.tId = (UserId) _is.Read<UserId>(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.iAddDuration = _is.Read(this.iAddDuration, 2, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.iAddDuration, "iAddDuration");
        }
        #region properties
        /// <summary>
        /// The two scalars default to 0, and tId, as an auto-property, starts null.
        /// </summary>
        private long _lPid;
        private int _iAddDuration;
        #endregion
    }
}
