/*
 * Defines tagged data classes for companion-skill profiles, VIP and guest levels, and the requests
 * and responses of three ranking boards. Each class derives from JceStruct and moves its
 * properties through three overrides. WriteTo pushes the fields into a JceOutputStream in
 * ascending tag order. ReadFrom pulls the same tags back from a JceInputStream. Display renders
 * them by name into a StringBuilder. Structs nest: AccompanyMasterSkillDetail embeds two profiles,
 * one of which holds a list of AccompanyTag, and the rank responses hold lists of item structs.
 * The tag numbers shared by WriteTo and ReadFrom are the wire contract and must stay in step with
 * the peer.
 */
#pragma warning disable 1591

namespace ZENTERIX
{
    /// <summary>
    /// 通用相应结果
    /// </summary>
    public sealed class ACCommRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 0：成功，其他：错误码
        /// </summary>
        private int _iRet = 0;
        /// <summary>
        /// Starts at 0, which the doc comment defines as success. ReadFrom passes the current value
        /// as the fallback for tag 0, so a fresh object decoding a reply without tag 0 ends up
        /// reporting success. A reused object keeps whatever iRet it already held.
        /// </summary>
        public int iRet
        { 
            get 
            {
                return _iRet;
            }
            set
            {
                _iRet= value; 
            }
        }

        /// <summary>
        /// 错误信息描述
        /// </summary>
        private string _sDes = @"";
        /// <summary>
        /// Defaults to an empty string rather than null, so WriteTo has a real string to put at tag
        /// 1 unless a caller assigns null.
        /// </summary>
        public string sDes
        { 
            get 
            {
                return _sDes;
            }
            set
            {
                _sDes= value; 
            }
        }

        /// <summary>
        /// Writes iRet under tag 0 and sDes under tag 1. The tag number, not the position in the
        /// class, identifies a value on the wire. Changing either number breaks decoding for any
        /// peer that still uses the old one.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iRet, 0);
            _os.Write(this.sDes, 1, true);
        }

        /// <summary>
        /// Each Read receives the current property value as both type template and fallback, with
        /// the required flag false. A tag missing from the input therefore leaves the property as
        /// it was, and the cast restores the static type from the returned object.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iRet = (int) _is.Read(this.iRet, 0, false);
            this.sDes = (string) _is.Read(this.sDes, 1, false);
        }

        /// <summary>
        /// Appends each field with its label at the given indent level, in tag order. It only
        /// produces text and does not touch any stream.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iRet, "iRet");
            _ds.Display(this.sDes, "sDes");
        }
    }

    /// <summary>
    /// 陪玩老师ppl
    /// </summary>
    public sealed class AccompanyMasterSkillDetail : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 技能基础信息
        /// </summary>
        public ZENTERIX.AccompanySkillProfile tBase { get; set; }

        /// <summary>
        /// 老师的技能属性信息
        /// </summary>
        public ZENTERIX.AccompanyMasterSkillProfile tStat { get; set; }

        /// <summary>
        /// 跳转信息
        /// </summary>
        private string _sJump = @"";
        public string sJump
        { 
            get 
            {
                return _sJump;
            }
            set
            {
                _sJump= value; 
            }
        }

        /// <summary>
        /// The casts to JceStruct select the struct overload of Write, so both profiles are
        /// embedded as nested structs under tags 0 and 1. tBase and tStat have no initializer and
        /// hold null until a caller or ReadFrom assigns them.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write((Wup.Jce.JceStruct) this.tBase, 0);
            _os.Write((Wup.Jce.JceStruct) this.tStat, 1);
            _os.Write(this.sJump, 2, true);
        }

        /// <summary>
        /// The nested profiles are read by passing the current instances as templates for tags 0
        /// and 1, then cast back to their concrete types. sJump falls back to its current value,
        /// empty by default, when tag 2 is absent.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tBase = (ZENTERIX.AccompanySkillProfile) _is.Read(this.tBase, 0, false);
            this.tStat = (ZENTERIX.AccompanyMasterSkillProfile) _is.Read(this.tStat, 1, false);
            this.sJump = (string) _is.Read(this.sJump, 2, false);
        }

        /// <summary>
        /// Hands the two nested profiles to the displayer under their names, so their own fields
        /// appear inside this struct's output, followed by sJump.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tBase, "tBase");
            _ds.Display(this.tStat, "tStat");
            _ds.Display(this.sJump, "sJump");
        }
    }

    /// <summary>
    /// 陪玩老师技能属性信息
    /// </summary>
    public sealed class AccompanyMasterSkillProfile : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 陪玩老师id
        /// </summary>
        private long _lMasterUid = 0L;
        /// <summary>
        /// Written as a long at tag 0, the first field of this profile. It sits apart from the
        /// skill identity carried by iSkillId at tag 1.
        /// </summary>
        public long lMasterUid
        { 
            get 
            {
                return _lMasterUid;
            }
            set
            {
                _lMasterUid= value; 
            }
        }

        /// <summary>
        /// 技能id
        /// </summary>
        private int _iSkillId = 0;
        public int iSkillId
        { 
            get 
            {
                return _iSkillId;
            }
            set
            {
                _iSkillId= value; 
            }
        }

        /// <summary>
        /// 技能等级
        /// </summary>
        private string _sLevel = @"";
        public string sLevel
        { 
            get 
            {
                return _sLevel;
            }
            set
            {
                _sLevel= value; 
            }
        }

        /// <summary>
        /// 下单次数
        /// </summary>
        private int _iOrderCount = 0;
        public int iOrderCount
        { 
            get 
            {
                return _iOrderCount;
            }
            set
            {
                _iOrderCount= value; 
            }
        }

        /// <summary>
        /// 下单价格 接单单价格 单位:欢乐豆
        /// </summary>
        private int _iPrice = 0;
        /// <summary>
        /// Stored as an int at tag 4. The unit named in the doc comment is not carried in this
        /// struct, so readers must apply it themselves.
        /// </summary>
        public int iPrice
        { 
            get 
            {
                return _iPrice;
            }
            set
            {
                _iPrice= value; 
            }
        }

        /// <summary>
        /// 语音自我介绍地址
        /// </summary>
        private string _sVoiceIntro = @"";
        public string sVoiceIntro
        { 
            get 
            {
                return _sVoiceIntro;
            }
            set
            {
                _sVoiceIntro= value; 
            }
        }

        /// <summary>
        /// 个贛亮点标签
        /// </summary>
        public System.Collections.Generic.List<ZENTERIX.AccompanyTag> vTags { get; set; }

        /// <summary>
        /// 语音时长
        /// </summary>
        private int _iVoiceLength = 0;
        /// <summary>
        /// Carried at tag 7, separate from the voice address at tag 5. Tag numbers follow
        /// declaration order here, not the pairing of related fields.
        /// </summary>
        public int iVoiceLength
        { 
            get 
            {
                return _iVoiceLength;
            }
            set
            {
                _iVoiceLength= value; 
            }
        }

        /// <summary>
        /// 技能照片
        /// </summary>
        private string _sSkillLicense = @"";
        public string sSkillLicense
        { 
            get 
            {
                return _sSkillLicense;
            }
            set
            {
                _sSkillLicense= value; 
            }
        }

        /// <summary>
        /// 技能档次
        /// </summary>
        private int _iStar = 0;
        /// <summary>
        /// An int at tag 9 with default 0. Nothing in this class limits its range.
        /// </summary>
        public int iStar
        { 
            get 
            {
                return _iStar;
            }
            set
            {
                _iStar= value; 
            }
        }

        /// <summary>
        /// 老师自我介绍
        /// </summary>
        private string _sIntroduce = @"";
        public string sIntroduce
        { 
            get 
            {
                return _sIntroduce;
            }
            set
            {
                _sIntroduce= value; 
            }
        }

        /// <summary>
        /// Writes eleven fields at tags 0 through 10 with no gaps. The six strings use the
        /// three-argument overload with true. vTags is cast to object, so the general Write
        /// overload encodes it according to its runtime list type of AccompanyTag.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lMasterUid, 0);
            _os.Write(this.iSkillId, 1);
            _os.Write(this.sLevel, 2, true);
            _os.Write(this.iOrderCount, 3);
            _os.Write(this.iPrice, 4);
            _os.Write(this.sVoiceIntro, 5, true);
            _os.Write((object) this.vTags, 6);
            _os.Write(this.iVoiceLength, 7);
            _os.Write(this.sSkillLicense, 8, true);
            _os.Write(this.iStar, 9);
            _os.Write(this.sIntroduce, 10, true);
        }

        /// <summary>
        /// Reads the same eleven tags as optional. For tag 6 the current vTags value serves as
        /// template and fallback, and the result is cast to a List of AccompanyTag.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lMasterUid = (long) _is.Read(this.lMasterUid, 0, false);
            this.iSkillId = (int) _is.Read(this.iSkillId, 1, false);
            this.sLevel = (string) _is.Read(this.sLevel, 2, false);
            this.iOrderCount = (int) _is.Read(this.iOrderCount, 3, false);
            this.iPrice = (int) _is.Read(this.iPrice, 4, false);
            this.sVoiceIntro = (string) _is.Read(this.sVoiceIntro, 5, false);
            this.vTags = (System.Collections.Generic.List<ZENTERIX.AccompanyTag>) _is.Read(this.vTags, 6, false);
            this.iVoiceLength = (int) _is.Read(this.iVoiceLength, 7, false);
            this.sSkillLicense = (string) _is.Read(this.sSkillLicense, 8, false);
            this.iStar = (int) _is.Read(this.iStar, 9, false);
            this.sIntroduce = (string) _is.Read(this.sIntroduce, 10, false);
        }

        /// <summary>
        /// Labels each of the eleven fields by its property name in tag order, so the printed order
        /// matches the wire order.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lMasterUid, "lMasterUid");
            _ds.Display(this.iSkillId, "iSkillId");
            _ds.Display(this.sLevel, "sLevel");
            _ds.Display(this.iOrderCount, "iOrderCount");
            _ds.Display(this.iPrice, "iPrice");
            _ds.Display(this.sVoiceIntro, "sVoiceIntro");
            _ds.Display(this.vTags, "vTags");
            _ds.Display(this.iVoiceLength, "iVoiceLength");
            _ds.Display(this.sSkillLicense, "sSkillLicense");
            _ds.Display(this.iStar, "iStar");
            _ds.Display(this.sIntroduce, "sIntroduce");
        }
    }

    /// <summary>
    /// 陪玩老师技能基础信息
    /// </summary>
    public sealed class AccompanySkillProfile : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 技能id
        /// </summary>
        private int _iId = 0;
        /// <summary>
        /// An int at tag 0 of the skill's base profile. The master profile keeps its own iSkillId
        /// at tag 1 of a different struct, so the two are encoded independently.
        /// </summary>
        public int iId
        { 
            get 
            {
                return _iId;
            }
            set
            {
                _iId= value; 
            }
        }

        /// <summary>
        /// 技能name
        /// </summary>
        private string _sName = @"";
        public string sName
        { 
            get 
            {
                return _sName;
            }
            set
            {
                _sName= value; 
            }
        }

        /// <summary>
        /// 技能icon
        /// </summary>
        private string _sIcon = @"";
        public string sIcon
        { 
            get 
            {
                return _sIcon;
            }
            set
            {
                _sIcon= value; 
            }
        }

        /// <summary>
        /// 技能描述
        /// </summary>
        private string _sDesc = @"";
        public string sDesc
        { 
            get 
            {
                return _sDesc;
            }
            set
            {
                _sDesc= value; 
            }
        }

        /// <summary>
        /// 段位
        /// </summary>
        private string _sLevel = @"";
        /// <summary>
        /// This sLevel is tag 4 of AccompanySkillProfile. It is a separate field from the sLevel at
        /// tag 2 of AccompanyMasterSkillProfile, even though both names match.
        /// </summary>
        public string sLevel
        { 
            get 
            {
                return _sLevel;
            }
            set
            {
                _sLevel= value; 
            }
        }

        /// <summary>
        /// 价格单位
        /// </summary>
        private string _sUnit = @"";
        public string sUnit
        { 
            get 
            {
                return _sUnit;
            }
            set
            {
                _sUnit= value; 
            }
        }

        /// <summary>
        /// 游戏大区
        /// </summary>
        private string _sGameZone = @"";
        public string sGameZone
        { 
            get 
            {
                return _sGameZone;
            }
            set
            {
                _sGameZone= value; 
            }
        }

        /// <summary>
        /// 备注标签
        /// </summary>
        public System.Collections.Generic.List<string> vRemarkTags { get; set; }

        /// <summary>
        /// Writes iId at tag 0, six strings at tags 1 through 6 through the three-argument overload
        /// with true, and vRemarkTags at tag 7. The list goes through the object overload so its
        /// runtime type decides the encoding.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iId, 0);
            _os.Write(this.sName, 1, true);
            _os.Write(this.sIcon, 2, true);
            _os.Write(this.sDesc, 3, true);
            _os.Write(this.sLevel, 4, true);
            _os.Write(this.sUnit, 5, true);
            _os.Write(this.sGameZone, 6, true);
            _os.Write((object) this.vRemarkTags, 7);
        }

        /// <summary>
        /// All eight tags are optional. A missing string keeps its empty default, and a missing tag
        /// 7 leaves vRemarkTags at its current value, null on a fresh object.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iId = (int) _is.Read(this.iId, 0, false);
            this.sName = (string) _is.Read(this.sName, 1, false);
            this.sIcon = (string) _is.Read(this.sIcon, 2, false);
            this.sDesc = (string) _is.Read(this.sDesc, 3, false);
            this.sLevel = (string) _is.Read(this.sLevel, 4, false);
            this.sUnit = (string) _is.Read(this.sUnit, 5, false);
            this.sGameZone = (string) _is.Read(this.sGameZone, 6, false);
            this.vRemarkTags = (System.Collections.Generic.List<string>) _is.Read(this.vRemarkTags, 7, false);
        }

        /// <summary>
        /// Prints the eight fields in tag order, including the remark-tag list under its property
        /// name.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iId, "iId");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.sIcon, "sIcon");
            _ds.Display(this.sDesc, "sDesc");
            _ds.Display(this.sLevel, "sLevel");
            _ds.Display(this.sUnit, "sUnit");
            _ds.Display(this.sGameZone, "sGameZone");
            _ds.Display(this.vRemarkTags, "vRemarkTags");
        }
    }

    /// <summary>
    /// 陪玩老师标签信息
    /// </summary>
    public sealed class AccompanyTag : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 个贛标签
        /// </summary>
        private int _iTagId = 0;
        /// <summary>
        /// An int at tag 0. This struct is the element type of vTags in
        /// AccompanyMasterSkillProfile, so each list entry carries this id along with a name and an
        /// icon address.
        /// </summary>
        public int iTagId
        { 
            get 
            {
                return _iTagId;
            }
            set
            {
                _iTagId= value; 
            }
        }

        /// <summary>
        /// 个贛标签名称
        /// </summary>
        private string _sName = @"";
        public string sName
        { 
            get 
            {
                return _sName;
            }
            set
            {
                _sName= value; 
            }
        }

        /// <summary>
        /// 个贛标签icon url
        /// </summary>
        private string _sIconUrl = @"";
        public string sIconUrl
        { 
            get 
            {
                return _sIconUrl;
            }
            set
            {
                _sIconUrl= value; 
            }
        }

        /// <summary>
        /// Three fields at tags 0, 1 and 2. Any entry of the enclosing vTags list is encoded with
        /// this same layout.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iTagId, 0);
            _os.Write(this.sName, 1, true);
            _os.Write(this.sIconUrl, 2, true);
        }

        /// <summary>
        /// Reads the three tags as optional, so a list element missing its name or icon keeps an
        /// empty string.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iTagId = (int) _is.Read(this.iTagId, 0, false);
            this.sName = (string) _is.Read(this.sName, 1, false);
            this.sIconUrl = (string) _is.Read(this.sIconUrl, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iTagId, "iTagId");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.sIconUrl, "sIconUrl");
        }
    }

    /// <summary>
    /// vip等级信息  签名有要求 字段名称和tag 
    /// </summary>
    public sealed class AccompanyVipLevelBase : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 玩家uid
        /// </summary>
        private long _lUid = 0L;
        /// <summary>
        /// A long at tag 0 and the first field written for the VIP level.
        /// </summary>
        public long lUid
        { 
            get 
            {
                return _lUid;
            }
            set
            {
                _lUid= value; 
            }
        }

        /// <summary>
        /// 贵族等级
        /// </summary>
        private int _iLevel = 0;
        public int iLevel
        { 
            get 
            {
                return _iLevel;
            }
            set
            {
                _iLevel= value; 
            }
        }

        /// <summary>
        /// 贵族等级icon含贵族
        /// </summary>
        private string _sBadgeUrl = @"";
        public string sBadgeUrl
        { 
            get 
            {
                return _sBadgeUrl;
            }
            set
            {
                _sBadgeUrl= value; 
            }
        }

        /// <summary>
        /// 是否优先1：优先0：不优先
        /// </summary>
        private int _iPriFlag = 0;
        /// <summary>
        /// Defaults to 0, the not-prioritized value in the doc comment, so a record without tag 5
        /// reads as not prioritized.
        /// </summary>
        public int iPriFlag
        { 
            get 
            {
                return _iPriFlag;
            }
            set
            {
                _iPriFlag= value; 
            }
        }

        /// <summary>
        /// 新
        ///贵族等级
        /// </summary>
        private int _iNewLevel = 0;
        /// <summary>
        /// Written at tag 6 beside the older iLevel at tag 1. Both level values, and both badge
        /// strings at tags 3 and 8, are encoded side by side in the same record.
        /// </summary>
        public int iNewLevel
        { 
            get 
            {
                return _iNewLevel;
            }
            set
            {
                _iNewLevel= value; 
            }
        }

        /// <summary>
        /// 新
        ///贵族等级昵称
        /// </summary>
        private string _sNewLevelName = @"";
        public string sNewLevelName
        { 
            get 
            {
                return _sNewLevelName;
            }
            set
            {
                _sNewLevelName= value; 
            }
        }

        /// <summary>
        /// 新贵族等级Badge url
        /// </summary>
        private string _sNewBadge = @"";
        public string sNewBadge
        { 
            get 
            {
                return _sNewBadge;
            }
            set
            {
                _sNewBadge= value; 
            }
        }

        /// <summary>
        /// Uses tags 0, 1, 3, 5, 6, 7 and 8, leaving 2 and 4 unused: lUid 0, iLevel 1, sBadgeUrl 3,
        /// iPriFlag 5, iNewLevel 6, sNewLevelName 7, sNewBadge 8. The class summary ties the
        /// signature to field names and tags, so keep both unchanged when editing.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.iLevel, 1);
            _os.Write(this.sBadgeUrl, 3, true);
            _os.Write(this.iPriFlag, 5);
            _os.Write(this.iNewLevel, 6);
            _os.Write(this.sNewLevelName, 7, true);
            _os.Write(this.sNewBadge, 8, true);
        }

        /// <summary>
        /// Reads the same seven tags as WriteTo, with the same gaps at 2 and 4. Each field keeps
        /// its current value when its tag is missing.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lUid = (long) _is.Read(this.lUid, 0, false);
            this.iLevel = (int) _is.Read(this.iLevel, 1, false);
            this.sBadgeUrl = (string) _is.Read(this.sBadgeUrl, 3, false);
            this.iPriFlag = (int) _is.Read(this.iPriFlag, 5, false);
            this.iNewLevel = (int) _is.Read(this.iNewLevel, 6, false);
            this.sNewLevelName = (string) _is.Read(this.sNewLevelName, 7, false);
            this.sNewBadge = (string) _is.Read(this.sNewBadge, 8, false);
        }

        /// <summary>
        /// Prints the seven fields in tag order under their property names. The unused tag numbers
        /// leave no trace in the text.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iLevel, "iLevel");
            _ds.Display(this.sBadgeUrl, "sBadgeUrl");
            _ds.Display(this.iPriFlag, "iPriFlag");
            _ds.Display(this.iNewLevel, "iNewLevel");
            _ds.Display(this.sNewLevelName, "sNewLevelName");
            _ds.Display(this.sNewBadge, "sNewBadge");
        }
    }

    /// <summary>
    /// 【首页】老师/常客周活跃榜
    /// 老师默认：周活跃榜
    /// 常客默认：热门老师榜 热度值 最多排名200位
    /// ---> 分页：最多20位，有更多时（search接口）
    /// </summary>
    public sealed class ACEnterBanner : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 周活力值排名：老师/常客 0表示无排名
        /// </summary>
        private int _iWeekHeartStirRank = 0;
        /// <summary>
        /// Defaults to 0, which the doc comment defines as no rank. A banner decoded without tag 0
        /// therefore shows the user as unranked.
        /// </summary>
        public int iWeekHeartStirRank
        { 
            get 
            {
                return _iWeekHeartStirRank;
            }
            set
            {
                _iWeekHeartStirRank= value; 
            }
        }

        /// <summary>
        /// 千万活力值排名，0表示无排名，仅用作人数统计
        /// 是否大于100者:iWeekHeartStirRank<100&&iWeekHeartBlockRank==0
        /// 使用 get_hot_list 和 search 接口，以热度排行 替换/不替换原位置
        /// </summary>
        private int _iWeekHeartBlockRank = 0;
        /// <summary>
        /// Both ranks default to 0, so the summary's condition reduces to the weekly rank alone
        /// when tag 1 is absent. Example: with iWeekHeartStirRank 37 and no tag 1, the check is 37
        /// &lt; 100 and 0 == 0, which is true.
        /// </summary>
        public int iWeekHeartBlockRank
        { 
            get 
            {
                return _iWeekHeartBlockRank;
            }
            set
            {
                _iWeekHeartBlockRank= value; 
            }
        }

        /// <summary>
        /// 老师排名值 0：在周活跃排名内排名 -1:不在周活跃排名内排名
        /// 使用 get_hot_list 和 search 接口，以 XX周活跃人数排名 替换/不替换原位置
        /// </summary>
        private int _iMasterRank = 0;
        /// <summary>
        /// Only 0 and -1 are given meanings. Because the default is 0, a banner missing tag 2 reads
        /// as inside the weekly ranking rather than as -1.
        /// </summary>
        public int iMasterRank
        { 
            get 
            {
                return _iMasterRank;
            }
            set
            {
                _iMasterRank= value; 
            }
        }

        /// <summary>
        /// 常客每周 排名值 0：在周活跃排名内排名 -1:不在周活跃排名内排名
        /// 使用 get_hot_list 和 search 接口，以 XX周活跃排名 替换/不替换原位置
        /// </summary>
        private int _iACWeekRank = 0;
        /// <summary>
        /// Follows the same 0 and -1 scheme at tag 3. A missing tag likewise reads as inside the
        /// ranking because of the 0 default.
        /// </summary>
        public int iACWeekRank
        { 
            get 
            {
                return _iACWeekRank;
            }
            set
            {
                _iACWeekRank= value; 
            }
        }

        /// <summary>
        /// Four ints at tags 0 through 3 with no nested structs, so this struct has no null
        /// references to encode.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iWeekHeartStirRank, 0);
            _os.Write(this.iWeekHeartBlockRank, 1);
            _os.Write(this.iMasterRank, 2);
            _os.Write(this.iACWeekRank, 3);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iWeekHeartStirRank = (int) _is.Read(this.iWeekHeartStirRank, 0, false);
            this.iWeekHeartBlockRank = (int) _is.Read(this.iWeekHeartBlockRank, 1, false);
            this.iMasterRank = (int) _is.Read(this.iMasterRank, 2, false);
            this.iACWeekRank = (int) _is.Read(this.iACWeekRank, 3, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iWeekHeartStirRank, "iWeekHeartStirRank");
            _ds.Display(this.iWeekHeartBlockRank, "iWeekHeartBlockRank");
            _ds.Display(this.iMasterRank, "iMasterRank");
            _ds.Display(this.iACWeekRank, "iACWeekRank");
        }
    }

    /// <summary>
    /// 常客榜请求
    /// </summary>
    public sealed class ACGetCustomerRankReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 用户UID
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }

        /// <summary>
        /// 拉去榜单的作者ID
        /// </summary>
        private long _lPid = 0L;
        /// <summary>
        /// A long at tag 1. The request pairs the caller's tId with this id of the board to fetch.
        /// </summary>
        public long lPid
        { 
            get 
            {
                return _lPid;
            }
            set
            {
                _lPid= value; 
            }
        }

        /// <summary>
        /// 榜单类型-同老师榜
        /// </summary>
        private int _iType = 0;
        public int iType
        { 
            get 
            {
                return _iType;
            }
            set
            {
                _iType= value; 
            }
        }

        /// <summary>
        /// Writes tId at 0 as a struct, lPid at 1 and iType at 2. ACGetMasterRankReq and
        /// ACGetRoomHourRankReq use the identical layout, so a body encoded from one request type
        /// decodes field for field into another.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write((Wup.Jce.JceStruct) this.tId, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.iType, 2);
        }

        /// <summary>
        /// tId is read with its current value as template and fallback; lPid and iType keep 0 when
        /// their tags are missing.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId) _is.Read(this.tId, 0, false);
            this.lPid = (long) _is.Read(this.lPid, 1, false);
            this.iType = (int) _is.Read(this.iType, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.iType, "iType");
        }
    }

    /// <summary>
    /// 常客榜响应
    /// </summary>
    public sealed class ACGetCustomerRankRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 榜单数据
        /// </summary>
        public System.Collections.Generic.List<ZENTERIX.ACRankItem> vRankItem { get; set; }

        /// <summary>
        /// 对应的pid
        /// </summary>
        private long _lPid = 0L;
        /// <summary>
        /// A long at tag 1, between the item list at tag 0 and the caller's own item at tag 2.
        /// </summary>
        public long lPid
        { 
            get 
            {
                return _lPid;
            }
            set
            {
                _lPid= value; 
            }
        }

        /// <summary>
        /// 自己的排行信息
        /// </summary>
        public ZENTERIX.ACRankItem tCurRankItem { get; set; }

        /// <summary>
        /// 分数展示类型 如果不大于 0 则表示不展示分数
        /// </summary>
        private int _iShowScoreMode = 0;
        /// <summary>
        /// With the 0 default, a response lacking tag 3 falls into the not-greater-than-0 case and
        /// carries no score display.
        /// </summary>
        public int iShowScoreMode
        { 
            get 
            {
                return _iShowScoreMode;
            }
            set
            {
                _iShowScoreMode= value; 
            }
        }

        /// <summary>
        /// 排行榜icon展示类型 如果不大于 0 则表示icon展示
        /// </summary>
        private int _iShowIconMode = 0;
        public int iShowIconMode
        { 
            get 
            {
                return _iShowIconMode;
            }
            set
            {
                _iShowIconMode= value; 
            }
        }

        /// <summary>
        /// The item list goes through the object overload at tag 0, and the caller's own item is
        /// written as an embedded struct at tag 2. Both are null unless assigned.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write((object) this.vRankItem, 0);
            _os.Write(this.lPid, 1);
            _os.Write((Wup.Jce.JceStruct) this.tCurRankItem, 2);
            _os.Write(this.iShowScoreMode, 3);
            _os.Write(this.iShowIconMode, 4);
        }

        /// <summary>
        /// The list is cast to List of ACRankItem and tCurRankItem to ACRankItem. The current
        /// values act as templates and stay in place when their tags are absent.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.vRankItem = (System.Collections.Generic.List<ZENTERIX.ACRankItem>) _is.Read(this.vRankItem, 0, false);
            this.lPid = (long) _is.Read(this.lPid, 1, false);
            this.tCurRankItem = (ZENTERIX.ACRankItem) _is.Read(this.tCurRankItem, 2, false);
            this.iShowScoreMode = (int) _is.Read(this.iShowScoreMode, 3, false);
            this.iShowIconMode = (int) _is.Read(this.iShowIconMode, 4, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.vRankItem, "vRankItem");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.tCurRankItem, "tCurRankItem");
            _ds.Display(this.iShowScoreMode, "iShowScoreMode");
            _ds.Display(this.iShowIconMode, "iShowIconMode");
        }
    }

    /// <summary>
    /// 老师榜请求
    /// </summary>
    public sealed class ACGetMasterRankReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 用户UID
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }

        /// <summary>
        /// 拉去榜单的作者ID
        /// </summary>
        private long _lPid = 0L;
        /// <summary>
        /// Same tag 1 slot as lPid in the customer-board request, which keeps the two request
        /// layouts interchangeable.
        /// </summary>
        public long lPid
        { 
            get 
            {
                return _lPid;
            }
            set
            {
                _lPid= value; 
            }
        }

        /// <summary>
        /// 榜单类型
        /// </summary>
        private int _iType = 0;
        public int iType
        { 
            get 
            {
                return _iType;
            }
            set
            {
                _iType= value; 
            }
        }

        /// <summary>
        /// Mirrors the customer-board request exactly: tId 0, lPid 1, iType 2. The doc comment of
        /// that request refers to this board type.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write((Wup.Jce.JceStruct) this.tId, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.iType, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId) _is.Read(this.tId, 0, false);
            this.lPid = (long) _is.Read(this.lPid, 1, false);
            this.iType = (int) _is.Read(this.iType, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.iType, "iType");
        }
    }

    /// <summary>
    /// 老师榜响应
    /// </summary>
    public sealed class ACGetMasterRankRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 榜单数据
        /// </summary>
        public System.Collections.Generic.List<ZENTERIX.ACMasterRankItem> vRankItem { get; set; }

        /// <summary>
        /// 对应的pid
        /// </summary>
        private long _lPid = 0L;
        public long lPid
        { 
            get 
            {
                return _lPid;
            }
            set
            {
                _lPid= value; 
            }
        }

        /// <summary>
        /// 自己的排行信息
        /// </summary>
        public ZENTERIX.ACMasterRankItem tCurRankItem { get; set; }

        /// <summary>
        /// 分数展示类型 如果不大于 0 则表示不展示分数
        /// </summary>
        private int _iShowScoreMode = 0;
        /// <summary>
        /// Defaults to 0, so an absent tag 3 means no score display, the same as in the
        /// customer-board response.
        /// </summary>
        public int iShowScoreMode
        { 
            get 
            {
                return _iShowScoreMode;
            }
            set
            {
                _iShowScoreMode= value; 
            }
        }

        /// <summary>
        /// 排行榜icon展示类型 如果不大于 0 则表示icon展示 否则传 key 给右上角 icon 展示
        /// </summary>
        private int _iShowIconMode = 0;
        public int iShowIconMode
        { 
            get 
            {
                return _iShowIconMode;
            }
            set
            {
                _iShowIconMode= value; 
            }
        }

        /// <summary>
        /// Uses the same tags as ACGetCustomerRankRsp: list 0, lPid 1, own item 2, score mode 3,
        /// icon mode 4. The list elements and own item are encoded as ACMasterRankItem instead of
        /// ACRankItem.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write((object) this.vRankItem, 0);
            _os.Write(this.lPid, 1);
            _os.Write((Wup.Jce.JceStruct) this.tCurRankItem, 2);
            _os.Write(this.iShowScoreMode, 3);
            _os.Write(this.iShowIconMode, 4);
        }

        /// <summary>
        /// The casts to List of ACMasterRankItem and ACMasterRankItem rely on the templates, so
        /// tCurRankItem and vRankItem should already hold those types when they are not null.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.vRankItem = (System.Collections.Generic.List<ZENTERIX.ACMasterRankItem>) _is.Read(this.vRankItem, 0, false);
            this.lPid = (long) _is.Read(this.lPid, 1, false);
            this.tCurRankItem = (ZENTERIX.ACMasterRankItem) _is.Read(this.tCurRankItem, 2, false);
            this.iShowScoreMode = (int) _is.Read(this.iShowScoreMode, 3, false);
            this.iShowIconMode = (int) _is.Read(this.iShowIconMode, 4, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.vRankItem, "vRankItem");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.tCurRankItem, "tCurRankItem");
            _ds.Display(this.iShowScoreMode, "iShowScoreMode");
            _ds.Display(this.iShowIconMode, "iShowIconMode");
        }
    }

    /// <summary>
    /// 时长排行榜请求
    /// </summary>
    public sealed class ACGetRoomHourRankReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 用户UID
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }

        /// <summary>
        /// 拉去榜单的作者ID
        /// </summary>
        private long _lPid = 0L;
        public long lPid
        { 
            get 
            {
                return _lPid;
            }
            set
            {
                _lPid= value; 
            }
        }

        /// <summary>
        /// 榜单类型 0为全榜 1为有金额榜单
        /// </summary>
        private int _iType = 0;
        /// <summary>
        /// Defaults to 0, which by the doc comment selects the full board when a caller never sets
        /// it.
        /// </summary>
        public int iType
        { 
            get 
            {
                return _iType;
            }
            set
            {
                _iType= value; 
            }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write((Wup.Jce.JceStruct) this.tId, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.iType, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId) _is.Read(this.tId, 0, false);
            this.lPid = (long) _is.Read(this.lPid, 1, false);
            this.iType = (int) _is.Read(this.iType, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.iType, "iType");
        }
    }

    /// <summary>
    /// 时长榜响应
    /// </summary>
    public sealed class ACGetRoomHourRankRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 榜单数据
        /// </summary>
        public System.Collections.Generic.List<ZENTERIX.ACRoomHourRankItem> vRankItem { get; set; }

        /// <summary>
        /// 自己的排行信息
        /// </summary>
        public ZENTERIX.ACRoomHourRankItem tCurRankItem { get; set; }

        /// <summary>
        /// Has no doc comment. It is a long serialized at tag 3, and tag 2 is not used anywhere in
        /// this response.
        /// </summary>
        private long _lLessValue = 0L;
        public long lLessValue
        { 
            get 
            {
                return _lLessValue;
            }
            set
            {
                _lLessValue= value; 
            }
        }

        /// <summary>
        /// 分数展示类型 如果不大于 0 则表示不展示分数
        /// </summary>
        private int _iShowScoreMode = 0;
        public int iShowScoreMode
        { 
            get 
            {
                return _iShowScoreMode;
            }
            set
            {
                _iShowScoreMode= value; 
            }
        }

        /// <summary>
        /// 排行榜icon展示类型 如果不大于 0 则表示icon展示 否则传 key 给右上角 icon 展示
        /// </summary>
        private int _iShowIconMode = 0;
        public int iShowIconMode
        { 
            get 
            {
                return _iShowIconMode;
            }
            set
            {
                _iShowIconMode= value; 
            }
        }

        /// <summary>
        /// Uses tags 0, 1, 3, 4 and 5. This layout differs from the other two rank responses, which
        /// put lPid at 1 and the modes at 3 and 4. Here the own item sits at 1 and the modes at 4
        /// and 5, so decoding a time-board reply with another response class would mismatch fields.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write((object) this.vRankItem, 0);
            _os.Write((Wup.Jce.JceStruct) this.tCurRankItem, 1);
            _os.Write(this.lLessValue, 3);
            _os.Write(this.iShowScoreMode, 4);
            _os.Write(this.iShowIconMode, 5);
        }

        /// <summary>
        /// Reads exactly the tags WriteTo uses, skipping 2. Each field keeps its current value when
        /// its tag is absent.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.vRankItem = (System.Collections.Generic.List<ZENTERIX.ACRoomHourRankItem>) _is.Read(this.vRankItem, 0, false);
            this.tCurRankItem = (ZENTERIX.ACRoomHourRankItem) _is.Read(this.tCurRankItem, 1, false);
            this.lLessValue = (long) _is.Read(this.lLessValue, 3, false);
            this.iShowScoreMode = (int) _is.Read(this.iShowScoreMode, 4, false);
            this.iShowIconMode = (int) _is.Read(this.iShowIconMode, 5, false);
        }

        /// <summary>
        /// Prints the list, own item, lLessValue and both display modes in tag order.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.vRankItem, "vRankItem");
            _ds.Display(this.tCurRankItem, "tCurRankItem");
            _ds.Display(this.lLessValue, "lLessValue");
            _ds.Display(this.iShowScoreMode, "iShowScoreMode");
            _ds.Display(this.iShowIconMode, "iShowIconMode");
        }
    }

    /// <summary>
    /// Holds a guest user's uid, level and light-up flag at tags 0, 1 and 2. Like the other
    /// classes, it round-trips them through WriteTo and ReadFrom with optional reads.
    /// </summary>
    public sealed class ACGuestLevelBase : Wup.Jce.JceStruct
    {
        /// <summary>
        /// uid
        /// </summary>
        private long _lUid = 0L;
        public long lUid
        { 
            get 
            {
                return _lUid;
            }
            set
            {
                _lUid= value; 
            }
        }

        /// <summary>
        /// 常客等级
        /// </summary>
        private int _iLevel = 0;
        public int iLevel
        { 
            get 
            {
                return _iLevel;
            }
            set
            {
                _iLevel= value; 
            }
        }

        /// <summary>
        /// 点亮条件
        ///0:可以点亮, 1:不可点亮.
        /// </summary>
        private int _iLightUp = 0;
        /// <summary>
        /// Defaults to 0, which the doc comment defines as can light up. A record without tag 2
        /// therefore reads as lightable.
        /// </summary>
        public int iLightUp
        { 
            get 
            {
                return _iLightUp;
            }
            set
            {
                _iLightUp= value; 
            }
        }

        /// <summary>
        /// Three fields at tags 0 through 2 with no gaps and no nested structs.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.iLevel, 1);
            _os.Write(this.iLightUp, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lUid = (long) _is.Read(this.lUid, 0, false);
            this.iLevel = (int) _is.Read(this.iLevel, 1, false);
            this.iLightUp = (int) _is.Read(this.iLightUp, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iLevel, "iLevel");
            _ds.Display(this.iLightUp, "iLightUp");
        }
    }

    /// <summary>
    /// Carries a growth value with the lower bounds of the current and next level plus the top
    /// level. For example, lExp 150 with bounds 100 and 300 sits 50 into a band of 200, a quarter
    /// of the way to the next level.
    /// </summary>
    public sealed class ACGuestLevelExp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 常客成长值
        /// </summary>
        private long _lExp = 0L;
        public long lExp
        { 
            get 
            {
                return _lExp;
            }
            set
            {
                _lExp= value; 
            }
        }

        /// <summary>
        /// 当前等级底部经验
        /// </summary>
        private long _lCurLevelExp = 0L;
        public long lCurLevelExp
        { 
            get 
            {
                return _lCurLevelExp;
            }
            set
            {
                _lCurLevelExp= value; 
            }
        }

        /// <summary>
        /// 下一等级底部经验
        /// </summary>
        private long _lNextLevelExp = 0L;
        public long lNextLevelExp
        { 
            get 
            {
                return _lNextLevelExp;
            }
            set
            {
                _lNextLevelExp= value; 
            }
        }

        /// <summary>
        /// 最高等级
        /// </summary>
        private int _iLevelMax = 0;
        public int iLevelMax
        { 
            get 
            {
                return _iLevelMax;
            }
            set
            {
                _iLevelMax= value; 
            }
        }

        /// <summary>
        /// The three exp values are longs at tags 0 through 2, and iLevelMax is an int at tag 3.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lExp, 0);
            _os.Write(this.lCurLevelExp, 1);
            _os.Write(this.lNextLevelExp, 2);
            _os.Write(this.iLevelMax, 3);
        }

        /// <summary>
        /// All four tags are optional. Missing bounds stay 0, so a record without tags 1 and 2
        /// gives a band of zero width.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lExp = (long) _is.Read(this.lExp, 0, false);
            this.lCurLevelExp = (long) _is.Read(this.lCurLevelExp, 1, false);
            this.lNextLevelExp = (long) _is.Read(this.lNextLevelExp, 2, false);
            this.iLevelMax = (int) _is.Read(this.iLevelMax, 3, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lExp, "lExp");
            _ds.Display(this.lCurLevelExp, "lCurLevelExp");
            _ds.Display(this.lNextLevelExp, "lNextLevelExp");
            _ds.Display(this.iLevelMax, "iLevelMax");
        }
    }

    /// <summary>
    /// 获取每周活动相关经验的定义
    /// </summary>
    public sealed class ACGuestLevelGrowth : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 本周挂件经验
        /// </summary>
        private long _lWeekGrowExp = 0L;
        public long lWeekGrowExp
        { 
            get 
            {
                return _lWeekGrowExp;
            }
            set
            {
                _lWeekGrowExp= value; 
            }
        }

        /// <summary>
        /// 每周任务经验
        /// 为-1则对应任务的段位可点亮，为0则不可点亮
        /// </summary>
        private long _lWeekGrowTaskExp = 0L;
        /// <summary>
        /// Uses -1 and 0 as markers, so this value is not a plain exp amount when it takes either
        /// of them. With the 0 default, a record missing tag 1 reads as not lightable.
        /// </summary>
        public long lWeekGrowTaskExp
        { 
            get 
            {
                return _lWeekGrowTaskExp;
            }
            set
            {
                _lWeekGrowTaskExp= value; 
            }
        }

        /// <summary>
        /// Two longs at tags 0 and 1. The -1 marker in lWeekGrowTaskExp is written as an ordinary
        /// signed value.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lWeekGrowExp, 0);
            _os.Write(this.lWeekGrowTaskExp, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lWeekGrowExp = (long) _is.Read(this.lWeekGrowExp, 0, false);
            this.lWeekGrowTaskExp = (long) _is.Read(this.lWeekGrowTaskExp, 1, false);
        }

        /// <summary>
        /// Prints both weekly values under their property names, including -1 when the marker is
        /// set.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lWeekGrowExp, "lWeekGrowExp");
            _ds.Display(this.lWeekGrowTaskExp, "lWeekGrowTaskExp");
        }
    }
}
#pragma warning restore 1591
