/*
 * Defines wire messages for special-activity notices, per-platform display resources and a
 * resource-sync request and response, each a Wup.Jce.JceStruct subclass. Every type keeps the same
 * three-method contract: WriteTo emits each member under a fixed numeric tag, ReadFrom reads those
 * same tags back into the members, and Display appends a labelled text dump to a StringBuilder at
 * a given indent level. ActivitySpecialContentItem and ActivitySpecialResource appear inside other
 * messages as dictionary values or list elements, so their own WriteTo and ReadFrom run as part of
 * the outer message's. The tag numbers are the wire contract, so both methods of a type must
 * change together and must match the peer.
 */
namespace ZENTERIX
{
    /// <summary> 特殊资源配置 </summary>
    public sealed class ActivitySpecialContentItem : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 系统公告特殊气泡背景颜色（时间超长的公告text显示）
        /// 0->默认背景色
        /// 1->特殊背景色
        /// </summary>
        public int iColor
        {
            get => _iColor;
            set => _iColor = value;
        }
        /// <summary>
        /// 特殊气泡文案展示
        /// </summary>
        public string sContent
        {
            get => _sContent;
            set => _sContent = value;
        }

        /// <summary>
        /// Starts as an empty string rather than null, so a fresh item already holds a string for
        /// tag 1, and ReadFrom falls back to that empty string when tag 1 is missing.
        /// </summary>
        private string _sContent = "";
        /// <summary>
        /// Defaults to 0, which the property comment above maps to the default bubble background.
        /// </summary>
        private int _iColor;
        /// <summary>
        /// Writes iColor under tag 0 and sContent under tag 1. ReadFrom must use the same pair of
        /// tags, or a peer would fill the wrong member or fall back to defaults.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iColor, 0);
            _os.Write(sContent, 1, true);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each Read gets the member's current value with the required flag false. When the tag
            // is absent, the member keeps what it held, which is 0 and an empty string on a new
            // instance.
            iColor = _is.Read(iColor, 0, false);
            sContent = _is.Read(sContent, 1, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            // JceDisplayer appends each value with its label to _os, indented according to _level.
            // It is used only for text output and changes no member.
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(iColor, "iColor");
            _ds.Display(sContent, "sContent");
        }
    }

    /// <summary>
    /// 广告栏系统公告
    /// </summary>
    public sealed class ActivitySpecialNoticeBroadcastPacket : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 特殊资源id
        /// </summary>
        public int iResourceId
        {
            get => _iResourceId;
            set => _iResourceId = value;
        }
        /// <summary>
        /// 送礼人
        /// </summary>
        public long lSenderUid
        {
            get => _lSenderUid;
            set => _lSenderUid = value;
        }
        /// <summary>
        /// 获赠人
        /// </summary>
        public long lPresenterUid
        {
            get => _lPresenterUid;
            set => _lPresenterUid = value;
        }
        /// <summary>
        /// 头像地址
        /// </summary>
        public string sAvatarUrl
        {
            get => _sAvatarUrl;
            set => _sAvatarUrl = value;
        }
        /// <summary>
        /// 是否折叠
        /// true->显示内容，1
        /// false->折叠内容，0
        /// </summary>
        public int iSFold
        {
            // Held as an int, not a bool, so it travels as an integer at tag 4. Per the comment
            // above, 1 shows the content and 0 folds it; nothing here rejects other values such as
            // 2.
            get => _iSFold;
            set => _iSFold = value;
        }
        /// <summary>
        /// 连击分数
        /// </summary>
        public int iComboScore
        {
            get => _iComboScore;
            set => _iComboScore = value;
        }
        /// <summary>
        /// 连击道具标识(道具id+房间id+时间戳)
        /// </summary>
        public long lComboSeqId
        {
            // A single long on the wire. Whatever combination of prop, room and time its comment
            // describes is built elsewhere; this struct only stores and moves the number.
            get => _lComboSeqId;
            set => _lComboSeqId = value;
        }
        /// <summary>
        /// aricle广告条头像
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> mAvatarUrl { get; set; }
        /// <summary>
        /// diy 文案配置
        /// key 为 ZENTERIX.platform.app.platform.XXX
        /// value 为对应平台文案
        /// </summary>
        public System.Collections.Generic.Dictionary<string, ActivitySpecialContentItem> mDiyTips { get; set; }
        /// <summary>
        /// 广告栏客户端diy文案内容
        /// </summary>
        public System.Collections.Generic.List<ActivitySpecialContentItem> vDiyContent { get; set; }
        /// <summary>
        /// 要读取的配置的sourceid
        /// </summary>
        public string sBottomPatternSourceid
        {
            get => _sBottomPatternSourceid;
            set => _sBottomPatternSourceid = value;
        }
        /// <summary>
        /// 扩展参数
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> mapParam { get; set; }
        /// <summary>
        /// Writes tags 0 to 12 in order, but tag 5 is never written, so this struct leaves it
        /// unused. The ActivitySpecialContentItem values in mDiyTips and vDiyContent go out through
        /// their own WriteTo under tags 9 and 10.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iResourceId, 0);
            _os.Write(lSenderUid, 1);
            _os.Write(lPresenterUid, 2);
            _os.Write(sAvatarUrl, 3, true);
            _os.Write(iSFold, 4);
            _os.Write(iComboScore, 6);
            _os.Write(lComboSeqId, 7);
            // The four collection properties have no initializer, so unless a caller assigns them
            // they are still null when handed to the stream here.
            _os.Write(mAvatarUrl, 8);
            _os.Write(mDiyTips, 9);
            _os.Write(vDiyContent, 10);
            _os.Write(sBottomPatternSourceid, 11, true);
            _os.Write(mapParam, 12);
        }
        /// <summary>
        /// Reads the same tags WriteTo writes, skipping 5. Scalars and strings come back as their
        /// prior value when the tag is absent. The four collection reads return object and are cast
        /// to the exact Dictionary or List type, so a mismatched cast throws InvalidCastException.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iResourceId = _is.Read(iResourceId, 0, false);
            lSenderUid = _is.Read(lSenderUid, 1, false);
            lPresenterUid = _is.Read(lPresenterUid, 2, false);
            sAvatarUrl = _is.Read(sAvatarUrl, 3, false);
            iSFold = _is.Read(iSFold, 4, false);
            iComboScore = _is.Read(iComboScore, 6, false);
            lComboSeqId = _is.Read(lComboSeqId, 7, false);
            // When tag 8 is absent, the current mAvatarUrl is returned, which on a new packet is
            // null. Code reading mAvatarUrl, mDiyTips, vDiyContent or mapParam after ReadFrom
            // therefore has to allow for null.
            mAvatarUrl = (System.Collections.Generic.Dictionary<string, string>)_is.Read(mAvatarUrl, 8, false);
            mDiyTips = (System.Collections.Generic.Dictionary<string, ActivitySpecialContentItem>)_is.Read(mDiyTips, 9, false);
            vDiyContent = (System.Collections.Generic.List<ActivitySpecialContentItem>)_is.Read(vDiyContent, 10, false);
            sBottomPatternSourceid = _is.Read(sBottomPatternSourceid, 11, false);
            mapParam = (System.Collections.Generic.Dictionary<string, string>)_is.Read(mapParam, 12, false);
        }
        /// <summary>
        /// Lists members in the same order as WriteTo. Nested ActivitySpecialContentItem entries
        /// inside mDiyTips and vDiyContent are rendered by JceDisplayer along with their
        /// containers.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(iResourceId, "iResourceId");
            _ds.Display(lSenderUid, "lSenderUid");
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(sAvatarUrl, "sAvatarUrl");
            _ds.Display(iSFold, "iSFold");
            _ds.Display(iComboScore, "iComboScore");
            _ds.Display(lComboSeqId, "lComboSeqId");
            _ds.Display(mAvatarUrl, "mAvatarUrl");
            _ds.Display(mDiyTips, "mDiyTips");
            _ds.Display(vDiyContent, "vDiyContent");
            _ds.Display(sBottomPatternSourceid, "sBottomPatternSourceid");
            _ds.Display(mapParam, "mapParam");
        }

        /// <summary>
        /// Only the scalar and string properties have backing fields. The scalars start at 0 and
        /// the two strings start empty, and these are the values ReadFrom keeps for absent tags on
        /// a new packet.
        /// </summary>
        private int _iResourceId;
        private long _lSenderUid;
        private long _lPresenterUid;
        private int _iSFold;
        private int _iComboScore;
        private long _lComboSeqId;
        private string _sAvatarUrl = "";
        private string _sBottomPatternSourceid = "";
    }

    /// <summary>
    /// 资源缓存结构
    /// </summary>
    public sealed class ActivitySpecialResource : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 资源id
        /// </summary>
        public int iResourceId
        {
            get => _iResourceId;
            set => _iResourceId = value;
        }
        /// <summary>
        /// 资源文件名-网络缓存文件使用
        /// </summary>
        public string sName
        {
            get => _sName;
            set => _sName = value;
        }
        /// <summary>
        /// App资源包的地址
        /// </summary>
        public string sAppZipUrl
        {
            get => _sAppZipUrl;
            set => _sAppZipUrl = value;
        }
        /// <summary>
        /// Zs资源包的地址
        /// </summary>
        public string sZsZipUrl
        {
            get => _sZsZipUrl;
            set => _sZsZipUrl = value;
        }
        /// <summary>
        /// Pc资源包的地址
        /// </summary>
        public string sPcZipUrl
        {
            get => _sPcZipUrl;
            set => _sPcZipUrl = value;
        }
        /// <summary>
        /// Web资源包的地址
        /// </summary>
        public string sWebZipUrl
        {
            get => _sWebZipUrl;
            set => _sWebZipUrl = value;
        }
        /// <summary>
        /// 该资源当前状态0-关闭，1-打开
        /// </summary>
        public int iStatus
        {
            get => _iStatus;
            set => _iStatus = value;
        }
        /// <summary>
        /// 资源优先级，用于堆叠
        /// </summary>
        public int iPriority
        {
            get => _iPriority;
            set => _iPriority = value;
        }
        /// <summary>
        /// 每个资源更新时间
        /// </summary>
        public long lUpdateTime
        {
            get => _lUpdateTime;
            set => _lUpdateTime = value;
        }
        /// <summary>
        /// web视频地址
        /// </summary>
        public string sWebVideoUrl
        {
            get => _sWebVideoUrl;
            set => _sWebVideoUrl = value;
        }

        /// <summary>
        /// Every string field starts empty, so the name, the four package URLs and the video URL
        /// are non-null on a new resource until a caller assigns null.
        /// </summary>
        private int _iResourceId;
        private string _sName = "";
        private string _sAppZipUrl = "";
        private string _sZsZipUrl = "";
        private string _sPcZipUrl = "";
        private string _sWebZipUrl = "";
        private int _iStatus;
        private int _iPriority;
        private long _lUpdateTime;
        private string _sWebVideoUrl = "";
        /// <summary>
        /// Tags run 0 to 5, then 7 to 9, then 12, so 6, 10 and 11 carry nothing in this struct.
        /// iStatus and iPriority are written as plain ints, so a status other than 0 or 1, or any
        /// priority, passes through unchanged.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iResourceId, 0);
            _os.Write(sName, 1, true);
            _os.Write(sAppZipUrl, 2, true);
            _os.Write(sZsZipUrl, 3, true);
            _os.Write(sPcZipUrl, 4, true);
            _os.Write(sWebZipUrl, 5, true);
            _os.Write(iStatus, 7);
            _os.Write(iPriority, 8);
            // Travels as a bare long. Its unit and epoch are fixed by whoever fills it, not by
            // this struct.
            _os.Write(lUpdateTime, 9);
            _os.Write(sWebVideoUrl, 12, true);
        }
        /// <summary>
        /// Reads the same tags as WriteTo. If a peer omits tag 12, sWebVideoUrl keeps its value
        /// from before the call, which is an empty string on a new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iResourceId = _is.Read(iResourceId, 0, false);
            sName = _is.Read(sName, 1, false);
            sAppZipUrl = _is.Read(sAppZipUrl, 2, false);
            sZsZipUrl = _is.Read(sZsZipUrl, 3, false);
            sPcZipUrl = _is.Read(sPcZipUrl, 4, false);
            sWebZipUrl = _is.Read(sWebZipUrl, 5, false);
            iStatus = _is.Read(iStatus, 7, false);
            iPriority = _is.Read(iPriority, 8, false);
            lUpdateTime = _is.Read(lUpdateTime, 9, false);
            sWebVideoUrl = _is.Read(sWebVideoUrl, 12, false);
        }
        /// <summary>
        /// Prints the ten members in tag order, each labelled with its property name.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(iResourceId, "iResourceId");
            _ds.Display(sName, "sName");
            _ds.Display(sAppZipUrl, "sAppZipUrl");
            _ds.Display(sZsZipUrl, "sZsZipUrl");
            _ds.Display(sPcZipUrl, "sPcZipUrl");
            _ds.Display(sWebZipUrl, "sWebZipUrl");
            _ds.Display(iStatus, "iStatus");
            _ds.Display(iPriority, "iPriority");
            _ds.Display(lUpdateTime, "lUpdateTime");
            _ds.Display(sWebVideoUrl, "sWebVideoUrl");
        }
    }


    /// <summary>
    /// 请求资源更新
    /// </summary>
    public sealed class ActivitySpecialResourceReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 用户身份
        /// </summary>
        public UserId tId { get; set; }
        /// <summary>
        /// 客户端记录配置文件md5
        /// </summary>
        public string sMd5
        {
            get => _sMd5;
            set => _sMd5 = value;
        }

        /// <summary>
        /// Request and response each carry an MD5 string, at tag 1 here and tag 2 in
        /// ActivitySpecialResourceRsp. Nothing in these structs compares the two.
        /// </summary>
        private string _sMd5 = "";
        /// <summary>
        /// tId is a UserId struct written under tag 0 through its own serializer. It has no
        /// initializer, so it is null on a new request unless assigned before this call.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(sMd5, 1, true);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The Read result is object and is cast to UserId. When tag 0 is absent, the previous
            // tId is kept, which is null on a new instance.
            tId = (UserId)_is.Read(tId, 0, false);
            sMd5 = _is.Read(sMd5, 1, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(sMd5, "sMd5");
        }
    }

    /// <summary>
    /// 拉取配置全量结果返回
    /// </summary>
    public sealed class ActivitySpecialResourceRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 0-成功，MD5不一致重新拉取，&lt;0-失败
        /// </summary>
        public int iReturnCode
        {
            get => _iReturnCode;
            set => _iReturnCode = value;
        }
        /// <summary>
        /// 当前有效的资源列表
        /// </summary>
        public System.Collections.Generic.List<ActivitySpecialResource> vResource { get; set; }
        /// <summary>
        /// 服务端全量配置文件md5
        /// </summary>
        public string sMd5
        {
            get => _sMd5;
            set => _sMd5 = value;
        }

        private int _iReturnCode;
        /// <summary>
        /// Like the other string members in this file, the MD5 defaults to empty, so comparing it
        /// before ReadFrom fills it sees an empty string, not null.
        /// </summary>
        private string _sMd5 = "";
        /// <summary>
        /// vResource goes out under tag 1, each ActivitySpecialResource element through its own
        /// WriteTo. The list has no initializer, so it is null unless assigned.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iReturnCode, 0);
            _os.Write(vResource, 1);
            _os.Write(sMd5, 2, true);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // iReturnCode is decoded like any int, and the meanings in its comment are not checked
            // here. With a value of -1, vResource and sMd5 are still read exactly as sent, so
            // callers must branch on the code themselves.
            iReturnCode = _is.Read(iReturnCode, 0, false);
            // The object returned for tag 1 is cast to List<ActivitySpecialResource>. If the tag
            // is absent, the current list comes back, which is null on a new response.
            vResource = (System.Collections.Generic.List<ActivitySpecialResource>)_is.Read(vResource, 1, false);
            sMd5 = _is.Read(sMd5, 2, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(iReturnCode, "iReturnCode");
            _ds.Display(vResource, "vResource");
            _ds.Display(sMd5, "sMd5");
        }
    }

    /// <summary>
    /// 应用平台字符串定义
    /// </summary>
    public sealed class AppIdentity : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 多平台标识
        /// </summary>
        public string sAndroid
        {
            get => _sAndroid;
            set => _sAndroid = value;
        }
        /// <summary>
        /// 多平台标识
        /// </summary>
        public string sIphone
        {
            get => _sIphone;
            set => _sIphone = value;
        }
        /// <summary>
        /// 多平台标识
        /// </summary>
        public string sIpad
        {
            get => _sIpad;
            set => _sIpad = value;
        }
        /// <summary>
        /// 多个Data之间背景色
        /// </summary>
        public string sBasicColor
        {
            get => _sBasicColor;
            set => _sBasicColor = value;
        }
        /// <summary>
        /// 名字颜色
        /// </summary>
        public string sNickColor
        {
            get => _sNickColor;
            set => _sNickColor = value;
        }
        /// <summary>
        /// 数字颜色
        /// </summary>
        public string sNumberColor
        {
            get => _sNumberColor;
            set => _sNumberColor = value;
        }
        /// <summary>
        /// PC端皮肤
        /// </summary>
        public string sAndriodEffect
        {
            get => _sAndriodEffect;
            set => _sAndriodEffect = value;
        }
        /// <summary>
        /// PC端皮肤
        /// </summary>
        public string sIphoneEffect
        {
            get => _sIphoneEffect;
            set => _sIphoneEffect = value;
        }
        /// <summary>
        /// PC端皮肤
        /// </summary>
        public string sIpadEffect
        {
            get => _sIpadEffect;
            set => _sIpadEffect = value;
        }
        /// <summary>
        /// 免费礼物开关
        /// </summary>
        public int sWitch
        {
            // An int, written under tag 10 through the integer overload. Changing its type would
            // change how tag 10 is encoded for every peer.
            get => _sWitch;
            set => _sWitch = value;
        }
        /// <summary>
        /// 免费礼物角标
        /// </summary>
        public string scornerMark
        {
            get => _scornerMark;
            set => _scornerMark = value;
        }
        /// <summary>
        /// 公屏特效view界面id
        /// </summary>
        public int iPropViewId
        {
            get => _iPropViewId;
            set => _iPropViewId = value;
        }
        /// <summary>
        /// 多平台标识
        /// </summary>
        public string sAndroidSign
        {
            get => _sAndroidSign;
            set => _sAndroidSign = value;
        }
        /// <summary>
        /// 多平台标识
        /// </summary>
        public string sIphoneSign
        {
            get => _sIphoneSign;
            set => _sIphoneSign = value;
        }
        /// <summary>
        /// 多平台标识
        /// </summary>
        public string sIpadSign
        {
            get => _sIpadSign;
            set => _sIpadSign = value;
        }
        /// <summary>
        /// 内核平台特效标识
        /// </summary>
        public string sAndroidFaceU
        {
            get => _sAndroidFaceU;
            set => _sAndroidFaceU = value;
        }
        /// <summary>
        /// 内核平台特效标识
        /// </summary>
        public string sIphoneFaceU
        {
            get => _sIphoneFaceU;
            set => _sIphoneFaceU = value;
        }
        /// <summary>
        /// 内核平台特效标识
        /// </summary>
        public string sPadFaceU
        {
            get => _sPadFaceU;
            set => _sPadFaceU = value;
        }
        /// <summary>
        /// fyp
        /// </summary>
        public string sAndroidProspecial
        {
            get => _sAndroidProspecial;
            set => _sAndroidProspecial = value;
        }
        /// <summary>
        /// fyp
        /// </summary>
        public string sIphoneProspecial
        {
            get => _sIphoneProspecial;
            set => _sIphoneProspecial = value;
        }
        /// <summary>
        /// 多个Data之间背景色
        /// </summary>
        public string sGodBasicColor
        {
            get => _sGodBasicColor;
            set => _sGodBasicColor = value;
        }
        /// <summary>
        /// 名字颜色
        /// </summary>
        public string sGodNickColor
        {
            get => _sGodNickColor;
            set => _sGodNickColor = value;
        }
        /// <summary>
        /// 数字颜色
        /// </summary>
        public string sGodNumberColor
        {
            get => _sGodNumberColor;
            set => _sGodNumberColor = value;
        }
        /// <summary>
        /// 贵族坠落动图
        /// </summary>
        public string sFallDownNormal
        {
            get => _sFallDownNormal;
            set => _sFallDownNormal = value;
        }
        /// <summary>
        /// 贵族点击态动图
        /// </summary>
        public string sFallDownClick
        {
            get => _sFallDownClick;
            set => _sFallDownClick = value;
        }

        /// <summary>
        /// Twenty-three string fields start empty, and the two int fields, _sWitch and
        /// _iPropViewId, start at 0. A fresh AppIdentity therefore serializes without null members.
        /// </summary>
        private string _sAndroid = "";
        private string _sIphone = "";
        private string _sIpad = "";
        private string _sBasicColor = "";
        private string _sNickColor = "";
        private string _sNumberColor = "";
        private string _sAndriodEffect = "";
        private string _sIphoneEffect = "";
        private string _sIpadEffect = "";
        private int _sWitch;
        private string _scornerMark = "";
        private int _iPropViewId;
        private string _sAndroidSign = "";
        private string _sIphoneSign = "";
        private string _sIpadSign = "";
        private string _sAndroidFaceU = "";
        private string _sIphoneFaceU = "";
        private string _sPadFaceU = "";
        private string _sAndroidProspecial = "";
        private string _sIphoneProspecial = "";
        private string _sGodBasicColor = "";
        private string _sGodNickColor = "";
        private string _sGodNumberColor = "";
        private string _sFallDownNormal = "";
        private string _sFallDownClick = "";
        /// <summary>
        /// Tags start at 1, not 0, skip 13 and end at 26. A new member needs a tag not yet used by
        /// this struct, added to both WriteTo and ReadFrom.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sAndroid, 1, true);
            _os.Write(sIphone, 2, true);
            _os.Write(sIpad, 3, true);
            _os.Write(sBasicColor, 4, true);
            _os.Write(sNickColor, 5, true);
            _os.Write(sNumberColor, 6, true);
            _os.Write(sAndriodEffect, 7, true);
            _os.Write(sIphoneEffect, 8, true);
            _os.Write(sIpadEffect, 9, true);
            // sWitch and iPropViewId are the only non-string members, so these two writes use the
            // integer overload without the extra flag the string writes pass.
            _os.Write(sWitch, 10);
            _os.Write(scornerMark, 11, true);
            _os.Write(iPropViewId, 12);
            _os.Write(sAndroidSign, 14, true);
            _os.Write(sIphoneSign, 15, true);
            _os.Write(sIpadSign, 16, true);
            _os.Write(sAndroidFaceU, 17, true);
            _os.Write(sIphoneFaceU, 18, true);
            _os.Write(sPadFaceU, 19, true);
            _os.Write(sAndroidProspecial, 20, true);
            _os.Write(sIphoneProspecial, 21, true);
            _os.Write(sGodBasicColor, 22, true);
            _os.Write(sGodNickColor, 23, true);
            _os.Write(sGodNumberColor, 24, true);
            _os.Write(sFallDownNormal, 25, true);
            _os.Write(sFallDownClick, 26, true);
        }
        /// <summary>
        /// Each Read keeps the member's current value when its tag is absent. A peer that never
        /// sends tags 25 and 26 leaves sFallDownNormal and sFallDownClick empty on a new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sAndroid = _is.Read(sAndroid, 1, false);
            sIphone = _is.Read(sIphone, 2, false);
            sIpad = _is.Read(sIpad, 3, false);
            sBasicColor = _is.Read(sBasicColor, 4, false);
            sNickColor = _is.Read(sNickColor, 5, false);
            sNumberColor = _is.Read(sNumberColor, 6, false);
            sAndriodEffect = _is.Read(sAndriodEffect, 7, false);
            sIphoneEffect = _is.Read(sIphoneEffect, 8, false);
            sIpadEffect = _is.Read(sIpadEffect, 9, false);
            // Reads tag 10 as an int, matching the int write in WriteTo. A peer that sent a string
            // under tag 10 would not fit this read.
            sWitch = _is.Read(sWitch, 10, false);
            scornerMark = _is.Read(scornerMark, 11, false);
            iPropViewId = _is.Read(iPropViewId, 12, false);
            sAndroidSign = _is.Read(sAndroidSign, 14, false);
            sIphoneSign = _is.Read(sIphoneSign, 15, false);
            sIpadSign = _is.Read(sIpadSign, 16, false);
            sAndroidFaceU = _is.Read(sAndroidFaceU, 17, false);
            sIphoneFaceU = _is.Read(sIphoneFaceU, 18, false);
            sPadFaceU = _is.Read(sPadFaceU, 19, false);
            sAndroidProspecial = _is.Read(sAndroidProspecial, 20, false);
            sIphoneProspecial = _is.Read(sIphoneProspecial, 21, false);
            sGodBasicColor = _is.Read(sGodBasicColor, 22, false);
            sGodNickColor = _is.Read(sGodNickColor, 23, false);
            sGodNumberColor = _is.Read(sGodNumberColor, 24, false);
            sFallDownNormal = _is.Read(sFallDownNormal, 25, false);
            sFallDownClick = _is.Read(sFallDownClick, 26, false);
        }
        /// <summary>
        /// Prints all twenty-five members in tag order, labelled with their property names, into
        /// _os at the indent set by _level.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(sAndroid, "sAndroid");
            _ds.Display(sIphone, "sIphone");
            _ds.Display(sIpad, "sIpad");
            _ds.Display(sBasicColor, "sBasicColor");
            _ds.Display(sNickColor, "sNickColor");
            _ds.Display(sNumberColor, "sNumberColor");
            _ds.Display(sAndriodEffect, "sAndriodEffect");
            _ds.Display(sIphoneEffect, "sIphoneEffect");
            _ds.Display(sIpadEffect, "sIpadEffect");
            _ds.Display(sWitch, "sWitch");
            _ds.Display(scornerMark, "scornerMark");
            _ds.Display(iPropViewId, "iPropViewId");
            _ds.Display(sAndroidSign, "sAndroidSign");
            _ds.Display(sIphoneSign, "sIphoneSign");
            _ds.Display(sIpadSign, "sIpadSign");
            _ds.Display(sAndroidFaceU, "sAndroidFaceU");
            _ds.Display(sIphoneFaceU, "sIphoneFaceU");
            _ds.Display(sPadFaceU, "sPadFaceU");
            _ds.Display(sAndroidProspecial, "sAndroidProspecial");
            _ds.Display(sIphoneProspecial, "sIphoneProspecial");
            _ds.Display(sGodBasicColor, "sGodBasicColor");
            _ds.Display(sGodNickColor, "sGodNickColor");
            _ds.Display(sGodNumberColor, "sGodNumberColor");
            _ds.Display(sFallDownNormal, "sFallDownNormal");
            _ds.Display(sFallDownClick, "sFallDownClick");
        }
    }
}
