/*
 * Defines the wire messages for fetching a live-room box page. The request carries a user id, a
 * client source, a room Pid, an ad-SDK input string and an extension map. The response returns a
 * message string and a list of page modules, each pairing an int type with raw bytes. The other
 * structs describe nested box content built from one another: a timing-box module holds box items,
 * each item holds a status template and awards, and mixed tasks sit in their own module. Every
 * struct writes its properties under fixed numeric tags counting up from 0 in WriteTo, reads them
 * back under the same tags as optional fields in ReadFrom, and prints them in tag order in
 * Display. A small internal Const class holds three negative integer codes and a string constant.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    /// <summary>
    /// V3红包盒子二期获取列表
    /// GetLiveBoxUserGrowthPage_req
    /// </summary>
    public sealed class GetLiveBoxUserGrowthPageReq : JceStruct
    {
        /// <summary>
        /// The auto-property has no initializer, so it is null on a new request until a caller sets
        /// it or ReadFrom assigns the tag-0 result, cast back to UserId.
        /// </summary>
        public UserId tId { get; set; }

        /// <summary>
        /// 客户端来源,IOS/ADR
        /// </summary>
        public int iFromType
        {
            // These accessors pass values straight through with no validation, so any int is
            // stored and sent as is, including values outside the documented client sources.
            get
            {
                return _iFromType;
            }
            set
            {
                _iFromType = value;
            }
        }
        /// <summary>
        /// Starts at 0, so a request whose source is never set is written with 0 at tag 1.
        /// </summary>
        private int _iFromType = default;

        /// <summary>
        /// 直播间Pid
        /// </summary>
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
        /// Declared long rather than int, so a Pid above 2,147,483,647 still fits; it is written at
        /// tag 2.
        /// </summary>
        private long _lPid = default;

        /// <summary>
        /// 广告SDK入参，游客态下生成
        /// </summary>
        public string sAdSdkInfo
        {
            get
            {
                return _sAdSdkInfo;
            }
            set
            {
                _sAdSdkInfo = value;
            }
        }
        /// <summary>
        /// Starts as an empty string, unlike the reference auto-properties in this class, so a
        /// fresh request writes "" at tag 3 unless the field is set to null.
        /// </summary>
        private string _sAdSdkInfo = "";

        /// 扩展map
        public Dictionary<string, string> mpExtend { get; set; }

        /// <summary>
        /// 序列化对象
        /// </summary>        
        public override void WriteTo(JceOutputStream _os)
        {
            // The tags 0 to 4 used here must stay identical to those in ReadFrom and to the peer's
            // schema. Renumbering or swapping a tag makes the other side read the value into the
            // wrong field or skip it.
            _os.Write(tId, 0);
            _os.Write(iFromType, 1);
            _os.Write(lPid, 2);
            // String fields are the only ones written with the extra true argument. The int, long,
            // struct and map overloads take just the value and the tag.
            _os.Write(sAdSdkInfo, 3, true);
            // mpExtend has no initializer, so it is null unless the caller fills it or ReadFrom
            // has assigned it.
            _os.Write(mpExtend, 4);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>        
        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current value and false, which marks the field as optional.
            // When a tag is absent the current value comes back unchanged, so a stream without tag
            // 1 leaves iFromType at 0 on a fresh object.
            tId = (UserId)_is.Read(tId, 0, false);
            iFromType = _is.Read(iFromType, 1, false);
            lPid = _is.Read(lPid, 2, false);
            sAdSdkInfo = _is.Read(sAdSdkInfo, 3, false);
            // The untyped result is cast back to Dictionary<string, string>, so whatever is read
            // at tag 4 has to decode as a string-to-string map for the cast to succeed.
            mpExtend = (Dictionary<string, string>)_is.Read(mpExtend, 4, false);
        }

        /// <summary>
        /// 显示JCE对象
        /// </summary>        
        public override void Display(StringBuilder _os, int _level)
        {
            // Fields are printed in tag order, with the _level value passed through to the
            // JceDisplayer.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(iFromType, "iFromType");
            _ds.Display(lPid, "lPid");
            _ds.Display(sAdSdkInfo, "sAdSdkInfo");
            _ds.Display(mpExtend, "mpExtend");
        }
    }

    /// <summary>
    /// V3红包盒子二期获取列表
    /// GetLiveBoxUserGrowthPage_rsp
    /// </summary>
    public sealed class GetLiveBoxUserGrowthPageRsp : JceStruct
    {
        /// <summary>
        /// Plain pass-through accessors with no checks; any string, including null, is stored as
        /// given.
        /// </summary>
        public string sMessage
        {
            get
            {
                return _sMessage;
            }
            set
            {
                _sMessage = value;
            }
        }
        /// <summary>
        /// The empty-string default means an unset response still writes "" at tag 0.
        /// </summary>
        private string _sMessage = "";

        /// <summary>
        /// 直播间页面显示模块列表
        /// </summary>
        public List<LiveBoxPageModule> vModule { get; set; }

        /// <summary>
        /// 序列化对象
        /// </summary>        
        public override void WriteTo(JceOutputStream _os)
        {
            // sMessage goes at tag 0 and the module list at tag 1. Both numbers must match
            // ReadFrom and Display below.
            _os.Write(sMessage, 0, true);
            _os.Write(vModule, 1);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>        
        public override void ReadFrom(JceInputStream _is)
        {
            sMessage = _is.Read(sMessage, 0, false);
            // Each LiveBoxPageModule element is decoded through its own ReadFrom. If tag 1 is
            // missing, vModule keeps its previous value, which is null on a new response, so
            // readers must allow for null as well as an empty list.
            vModule = (List<LiveBoxPageModule>)_is.Read(vModule, 1, false);
        }

        /// <summary>
        /// 显示JCE对象
        /// </summary>        
        public override void Display(StringBuilder _os, int _level)
        {
            // Prints sMessage, then vModule, following the tag order used in WriteTo.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
            _ds.Display(vModule, "vModule");
        }
    }

    /// <summary>
    /// Internal, so these constants are visible only inside this assembly. The class holds nothing
    /// but const members.
    /// </summary>
    internal class Const
    {
        /// <summary>
        /// The three codes are distinct negative values, -100, -101 and -102, one per constant.
        /// This class does not map them to messages.
        /// </summary>
        public const int REDIS_CONNECT_FAIL = -100;
        public const int REDIS_COMMAND_FAIL = -101;
        public const int REDIS_RECORD_NOT_EXIST = -102;
        public const string UTSMD5KEY = "<UTS_MD5_KEY>";
    }

    /// <summary>
    /// 自定义运营盒子组件
    /// </summary>
    public sealed class LiveBoxAuthInfo : JceStruct
    {
        /// <summary>
        /// 组件ID
        /// </summary>
        public int iId
        {
            get
            {
                return _iId;
            }
            set
            {
                _iId = value;
            }
        }
        /// <summary>
        /// The component id is written at tag 0 and is 0 until set.
        /// </summary>
        private int _iId = default;

        /// <summary>
        /// 标题
        /// </summary>
        public string sTitle
        {
            get
            {
                return _sTitle;
            }
            set
            {
                _sTitle = value;
            }
        }
        /// <summary>
        /// All five text fields in this struct start as empty strings. They are written at tags 1
        /// to 5 in the order they are declared.
        /// </summary>
        private string _sTitle = "";

        /// <summary>
        /// 权限声明文案
        /// </summary>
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
        private string _sContent = "";

        /// <summary>
        /// 确认按钮文案
        /// </summary>
        public string sConfirmButton
        {
            get
            {
                return _sConfirmButton;
            }
            set
            {
                _sConfirmButton = value;
            }
        }
        private string _sConfirmButton = "";

        /// <summary>
        /// 取消按钮文案
        /// </summary>
        public string sCancelButton
        {
            get
            {
                return _sCancelButton;
            }
            set
            {
                _sCancelButton = value;
            }
        }
        private string _sCancelButton = "";

        /// <summary>
        /// 跳转URL
        /// </summary>
        public string sActionUrl
        {
            get
            {
                return _sActionUrl;
            }
            set
            {
                _sActionUrl = value;
            }
        }
        private string _sActionUrl = "";

        /// <summary>
        /// 序列化对象
        /// </summary>        
        public override void WriteTo(JceOutputStream _os)
        {
            // Tag 0 holds the int id and tags 1 to 5 hold the five strings. ReadFrom and Display
            // use the same order, and the tags must not be reused for other fields.
            _os.Write(iId, 0);
            _os.Write(sTitle, 1, true);
            _os.Write(sContent, 2, true);
            _os.Write(sConfirmButton, 3, true);
            _os.Write(sCancelButton, 4, true);
            _os.Write(sActionUrl, 5, true);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>        
        public override void ReadFrom(JceInputStream _is)
        {
            // Every read is optional, so a stream that carries only tag 0 yields an object whose
            // five strings stay empty on a fresh instance.
            iId = _is.Read(iId, 0, false);
            sTitle = _is.Read(sTitle, 1, false);
            sContent = _is.Read(sContent, 2, false);
            sConfirmButton = _is.Read(sConfirmButton, 3, false);
            sCancelButton = _is.Read(sCancelButton, 4, false);
            sActionUrl = _is.Read(sActionUrl, 5, false);
        }

        /// <summary>
        /// 显示JCE对象
        /// </summary>        
        public override void Display(StringBuilder _os, int _level)
        {
            // Prints the id first, then the five strings in tag order.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iId, "iId");
            _ds.Display(sTitle, "sTitle");
            _ds.Display(sContent, "sContent");
            _ds.Display(sConfirmButton, "sConfirmButton");
            _ds.Display(sCancelButton, "sCancelButton");
            _ds.Display(sActionUrl, "sActionUrl");
        }
    }

    /// <summary>
    /// V3盒子二期 
    /// 礼物盒子组件
    /// </summary>
    public sealed class LiveBoxAward : JceStruct
    {
        /// <summary>
        /// 礼物类型,1金豆,2银豆,3金宝箱 @see ELiveBoxAwardType
        /// </summary>
        public int iType
        {
            get
            {
                // Plain accessor. The documented type codes 1 to 3 are not enforced, so any int
                // round-trips unchanged.
                return _iType;
            }
            set
            {
                _iType = value;
            }
        }
        /// <summary>
        /// Starts at 0, which is none of the documented type codes. An award that never had its
        /// type set is therefore written with a code outside that list.
        /// </summary>
        private int _iType = default;

        /// <summary>
        /// 礼物数量
        /// </summary>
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
        /// <summary>
        /// A 32-bit count with no bounds check. A negative or very large count is accepted and
        /// written at tag 1 as is.
        /// </summary>
        private int _iCount = default;

        /// <summary>
        /// 礼物名称
        /// </summary>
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
        /// <summary>
        /// The name and icon strings default to empty and take tags 2 and 3.
        /// </summary>
        private string _sName = "";

        /// <summary>
        /// 礼物ICON链接
        /// </summary>
        public string sIcon
        {
            get
            {
                return _sIcon;
            }
            set
            {
                _sIcon = value;
            }
        }
        private string _sIcon = "";

        /// <summary>
        /// 来源类型,1短期活动,2常规
        /// </summary>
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
        /// The source type is an int at tag 4. Like iType, it is not checked against the documented
        /// values.
        /// </summary>
        private int _iSourceType = default;

        /// <summary>
        /// 来源id
        /// </summary>
        public int iSourceId
        {
            get
            {
                return _iSourceId;
            }
            set
            {
                _iSourceId = value;
            }
        }
        /// <summary>
        /// The source id is an int at tag 5 and is 0 when unset.
        /// </summary>
        private int _iSourceId = default;

        /// <summary>
        /// 序列化对象
        /// </summary>        
        public override void WriteTo(JceOutputStream _os)
        {
            // Ints go at tags 0, 1, 4 and 5 and strings at tags 2 and 3. The tags follow
            // declaration order rather than grouping by type, and ReadFrom must mirror this.
            _os.Write(iType, 0);
            _os.Write(iCount, 1);
            _os.Write(sName, 2, true);
            _os.Write(sIcon, 3, true);
            _os.Write(iSourceType, 4);
            _os.Write(iSourceId, 5);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>        
        public override void ReadFrom(JceInputStream _is)
        {
            // Missing tags keep the current values. For example, a stream with only tags 0 and 1
            // gives an award with a type and a count, empty name and icon, and 0 for both source
            // fields.
            iType = _is.Read(iType, 0, false);
            iCount = _is.Read(iCount, 1, false);
            sName = _is.Read(sName, 2, false);
            sIcon = _is.Read(sIcon, 3, false);
            iSourceType = _is.Read(iSourceType, 4, false);
            iSourceId = _is.Read(iSourceId, 5, false);
        }

        /// <summary>
        /// 显示JCE对象
        /// </summary>        
        public override void Display(StringBuilder _os, int _level)
        {
            // Prints the six fields in the same order as their tags.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iType, "iType");
            _ds.Display(iCount, "iCount");
            _ds.Display(sName, "sName");
            _ds.Display(sIcon, "sIcon");
            _ds.Display(iSourceType, "iSourceType");
            _ds.Display(iSourceId, "iSourceId");
        }
    }

    /// <summary>
    /// V3盒子二期 
    /// 时段盒子活动功模块定义
    /// </summary>
    public sealed class LiveBoxGrowthTimingBoxModule : JceStruct
    {
        /// <summary>
        /// 身份类型
        /// </summary>
        public int iIdentityType
        {
            get
            {
                return _iIdentityType;
            }
            set
            {
                _iIdentityType = value;
            }
        }
        /// <summary>
        /// The identity type is an int at tag 0 with no validation.
        /// </summary>
        private int _iIdentityType = default;

        /// <summary>
        /// 标题
        /// </summary>
        public string sTitle
        {
            get
            {
                return _sTitle;
            }
            set
            {
                _sTitle = value;
            }
        }
        /// <summary>
        /// The title, the icon and the two animation strings all start empty. They occupy tags 1,
        /// 2, 4 and 5.
        /// </summary>
        private string _sTitle = "";

        /// <summary>
        /// 道具图标
        /// </summary>
        public string sIcon
        {
            get
            {
                return _sIcon;
            }
            set
            {
                _sIcon = value;
            }
        }
        private string _sIcon = "";

        /// <summary>
        /// 活动任务列表
        /// </summary>
        public List<LiveBoxInfo> vBox { get; set; }

        /// <summary>
        /// 进入倒计时文案提示
        /// </summary>
        public string sAnimationText
        {
            get
            {
                return _sAnimationText;
            }
            set
            {
                _sAnimationText = value;
            }
        }
        private string _sAnimationText = "";

        /// <summary>
        /// 进入倒计时道具图标
        /// </summary>
        public string sAnimationIcon
        {
            get
            {
                return _sAnimationIcon;
            }
            set
            {
                _sAnimationIcon = value;
            }
        }
        private string _sAnimationIcon = "";

        /// <summary>
        /// 序列化对象
        /// </summary>        
        public override void WriteTo(JceOutputStream _os)
        {
            // vBox at tag 3 sits between the icon and the animation strings. Each LiveBoxInfo in
            // it is written with that struct's own tag layout.
            _os.Write(iIdentityType, 0);
            _os.Write(sTitle, 1, true);
            _os.Write(sIcon, 2, true);
            _os.Write(vBox, 3);
            _os.Write(sAnimationText, 4, true);
            // sAnimationIcon is the last tag, 5. A new field would take tag 6 so that existing
            // tags keep their meaning.
            _os.Write(sAnimationIcon, 5, true);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>        
        public override void ReadFrom(JceInputStream _is)
        {
            iIdentityType = _is.Read(iIdentityType, 0, false);
            sTitle = _is.Read(sTitle, 1, false);
            sIcon = _is.Read(sIcon, 2, false);
            // vBox has no initializer and stays null if tag 3 is absent. Code that walks the list
            // must therefore handle null as well as an empty list.
            vBox = (List<LiveBoxInfo>)_is.Read(vBox, 3, false);
            sAnimationText = _is.Read(sAnimationText, 4, false);
            sAnimationIcon = _is.Read(sAnimationIcon, 5, false);
        }

        /// <summary>
        /// 显示JCE对象
        /// </summary>        
        public override void Display(StringBuilder _os, int _level)
        {
            // Prints the fields in tag order, including the nested vBox list.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iIdentityType, "iIdentityType");
            _ds.Display(sTitle, "sTitle");
            _ds.Display(sIcon, "sIcon");
            _ds.Display(vBox, "vBox");
            _ds.Display(sAnimationText, "sAnimationText");
            _ds.Display(sAnimationIcon, "sAnimationIcon");
        }
    }

    /// <summary>
    /// V3盒子二期
    /// 单个道具定义
    /// </summary>
    public sealed class LiveBoxInfo : JceStruct
    {
        /// <summary>
        /// 盒子道具id
        /// </summary>
        public int iId
        {
            get
            {
                return _iId;
            }
            set
            {
                _iId = value;
            }
        }
        /// <summary>
        /// The box item id is an int at tag 0.
        /// </summary>
        private int _iId = default;

        /// <summary>
        /// 道具类型,1普通道具,2幸运道具
        /// </summary>
        public int iResourceType
        {
            get
            {
                return _iResourceType;
            }
            set
            {
                _iResourceType = value;
            }
        }
        /// <summary>
        /// The resource type is stored raw at tag 1. Codes other than the documented 1 and 2 are
        /// kept, not rejected.
        /// </summary>
        private int _iResourceType = default;

        /// <summary>
        /// 顶部点击交互按钮类型 1国内版 2国际版
        /// </summary>
        public int iOptType
        {
            get
            {
                return _iOptType;
            }
            set
            {
                _iOptType = value;
            }
        }
        /// <summary>
        /// The option type at tag 2 is not checked against the documented 1 and 2.
        /// </summary>
        private int _iOptType = default;

        /// <summary>
        /// 道具热点类型 1.talk与H5混合 
        /// </summary>
        public int iBizType
        {
            get
            {
                return _iBizType;
            }
            set
            {
                _iBizType = value;
            }
        }
        /// <summary>
        /// The business type at tag 3 is a plain int with no range check.
        /// </summary>
        private int _iBizType = default;

        /// <summary>
        /// 道具状态,0正常,1锁定, 2未领取道具被锁定，对前端仍然属于锁定. 3迁移关联后锁定
        /// </summary>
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
        /// <summary>
        /// The status is written at tag 4 exactly as set. This class does not turn the documented
        /// codes 0 to 3 into display states.
        /// </summary>
        private int _iStatus = default;

        /// <summary>
        /// 领取/完成后赠送道具的距离下个道具倒计时N秒(过0会切上个道具)
        /// </summary>
        public int iTimeWait
        {
            get
            {
                return _iTimeWait;
            }
            set
            {
                _iTimeWait = value;
            }
        }
        /// <summary>
        /// A 32-bit seconds value at tag 5. Nothing here rejects zero or negative values.
        /// </summary>
        private int _iTimeWait = default;

        /// <summary>
        /// 点击顶部区域按钮, 国内版为H5活动页链接 国际版为URI, 业务类型为talk时为渠道号跳转业务Tlak定制化URI
        /// </summary>
        public string sActionUrl
        {
            get
            {
                return _sActionUrl;
            }
            set
            {
                _sActionUrl = value;
            }
        }
        /// <summary>
        /// The action URL starts empty and is the only string in this struct, written at tag 6.
        /// </summary>
        private string _sActionUrl = "";

        /// <summary>
        /// 状态模版, 默认十老文案
        /// </summary>
        public LiveBoxTemplate tTemplate { get; set; }

        /// <summary>
        /// 奖励列表
        /// </summary>
        public List<LiveBoxAward> vAward { get; set; }

        /// extend mp
        public Dictionary<string, string> mpExtend { get; set; }

        /// extend string
        public List<byte> vExtend { get; set; }

        /// <summary>
        /// 序列化对象
        /// </summary>        
        public override void WriteTo(JceOutputStream _os)
        {
            // Eleven fields at tags 0 to 10: six ints, then the URL string, the nested template at
            // 7, the award list at 8, the string map at 9 and a byte list at 10.
            _os.Write(iId, 0);
            _os.Write(iResourceType, 1);
            _os.Write(iOptType, 2);
            _os.Write(iBizType, 3);
            _os.Write(iStatus, 4);
            _os.Write(iTimeWait, 5);
            _os.Write(sActionUrl, 6, true);
            // tTemplate, vAward, mpExtend and vExtend have no initializers, so all four are null
            // on a fresh item unless they are set.
            _os.Write(tTemplate, 7);
            _os.Write(vAward, 8);
            _os.Write(mpExtend, 9);
            _os.Write(vExtend, 10);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>        
        public override void ReadFrom(JceInputStream _is)
        {
            iId = _is.Read(iId, 0, false);
            iResourceType = _is.Read(iResourceType, 1, false);
            iOptType = _is.Read(iOptType, 2, false);
            iBizType = _is.Read(iBizType, 3, false);
            iStatus = _is.Read(iStatus, 4, false);
            iTimeWait = _is.Read(iTimeWait, 5, false);
            sActionUrl = _is.Read(sActionUrl, 6, false);
            // The template is decoded as a nested LiveBoxTemplate, and the award list as
            // LiveBoxAward elements, each through its own ReadFrom. An absent tag leaves the
            // previous reference in place.
            tTemplate = (LiveBoxTemplate)_is.Read(tTemplate, 7, false);
            vAward = (List<LiveBoxAward>)_is.Read(vAward, 8, false);
            mpExtend = (Dictionary<string, string>)_is.Read(mpExtend, 9, false);
            // vExtend comes back as raw bytes. Nothing in this class interprets them.
            vExtend = (List<byte>)_is.Read(vExtend, 10, false);
        }

        /// <summary>
        /// 显示JCE对象
        /// </summary>        
        public override void Display(StringBuilder _os, int _level)
        {
            // Prints the eleven fields in tag order, including the nested template and award list.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iId, "iId");
            _ds.Display(iResourceType, "iResourceType");
            _ds.Display(iOptType, "iOptType");
            _ds.Display(iBizType, "iBizType");
            _ds.Display(iStatus, "iStatus");
            _ds.Display(iTimeWait, "iTimeWait");
            _ds.Display(sActionUrl, "sActionUrl");
            _ds.Display(tTemplate, "tTemplate");
            _ds.Display(vAward, "vAward");
            _ds.Display(mpExtend, "mpExtend");
            _ds.Display(vExtend, "vExtend");
        }
    }

    /// <summary>
    /// V3红包盒子二期 混合型任务模块
    /// </summary>
    public sealed class LiveBoxMixedTask : JceStruct
    {
        /// <summary>
        /// 任务类型
        /// </summary>
        public int iType
        {
            get
            {
                return _iType;
            }
            set
            {
                _iType = value;
            }
        }
        /// <summary>
        /// The task type is written at tag 0. This class does not link its value to the layout of
        /// the bytes in vData.
        /// </summary>
        private int _iType = default;

        /// <summary>
        /// 任务列表
        /// </summary>
        public List<byte> vData { get; set; }

        /// <summary>
        /// 序列化对象
        /// </summary>        
        public override void WriteTo(JceOutputStream _os)
        {
            // Only two tags are used: 0 for the type and 1 for the byte list.
            _os.Write(iType, 0);
            _os.Write(vData, 1);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>        
        public override void ReadFrom(JceInputStream _is)
        {
            iType = _is.Read(iType, 0, false);
            // vData is returned as a List<byte>. Decoding its contents is left to the caller, and
            // it stays null when tag 1 is absent on a fresh object.
            vData = (List<byte>)_is.Read(vData, 1, false);
        }

        /// <summary>
        /// 显示JCE对象
        /// </summary>        
        public override void Display(StringBuilder _os, int _level)
        {
            // Prints the type and then the raw byte list.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iType, "iType");
            _ds.Display(vData, "vData");
        }
    }

    /// <summary>
    /// v3红包盒子二期
    /// 混合型任务模块
    /// </summary>
    public sealed class LiveBoxMixedTaskModule : JceStruct
    {
        /// <summary>
        /// 任务列表
        /// </summary>
        public List<LiveBoxMixedTask> vTask { get; set; }

        /// <summary>
        /// 序列化对象
        /// </summary>        
        public override void WriteTo(JceOutputStream _os)
        {
            // The single field sits at tag 0. Each LiveBoxMixedTask element carries its own type
            // and byte payload.
            _os.Write(vTask, 0);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>        
        public override void ReadFrom(JceInputStream _is)
        {
            // vTask is null on a fresh module and stays null if tag 0 is missing.
            vTask = (List<LiveBoxMixedTask>)_is.Read(vTask, 0, false);
        }

        /// <summary>
        /// 显示JCE对象
        /// </summary>        
        public override void Display(StringBuilder _os, int _level)
        {
            // Prints the task list, which is the only field.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vTask, "vTask");
        }
    }

    /// <summary>
    /// V3红包盒子二期
    /// 消息模块模块定义
    /// </summary>
    public sealed class LiveBoxPageModule : JceStruct
    {
        /// <summary>
        /// 模块类型
        /// </summary>
        public int iType
        {
            get
            {
                return _iType;
            }
            set
            {
                _iType = value;
            }
        }
        /// <summary>
        /// The module type is written at tag 0. This class stores it next to the raw vData bytes
        /// without checking that the two agree.
        /// </summary>
        private int _iType = default;

        /// <summary>
        /// 列表
        /// </summary>
        public List<byte> vData { get; set; }

        /// <summary>
        /// 序列化对象
        /// </summary>        
        public override void WriteTo(JceOutputStream _os)
        {
            // Writes the type at tag 0 and the byte payload at tag 1, the same layout as
            // LiveBoxMixedTask.
            _os.Write(iType, 0);
            _os.Write(vData, 1);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>        
        public override void ReadFrom(JceInputStream _is)
        {
            iType = _is.Read(iType, 0, false);
            // Optional reads: a module missing tag 1 keeps a null vData on a new instance, so
            // readers must check before using the bytes.
            vData = (List<byte>)_is.Read(vData, 1, false);
        }

        /// <summary>
        /// 显示JCE对象
        /// </summary>        
        public override void Display(StringBuilder _os, int _level)
        {
            // Prints the type and the raw bytes in tag order.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iType, "iType");
            _ds.Display(vData, "vData");
        }
    }

    /// <summary>
    /// V3红包盒子二期
    /// 活动状态文案定义
    /// </summary>
    public sealed class LiveBoxTemplate : JceStruct
    {
        /// <summary>
        /// 普通状态主标题，默认值：看直播得豆子
        /// </summary>
        public string sTitle
        {
            get
            {
                return _sTitle;
            }
            set
            {
                _sTitle = value;
            }
        }
        /// <summary>
        /// All twelve template strings start as empty strings. The default texts named in the
        /// property comments are not applied here, so an unset field writes "" rather than that
        /// text.
        /// </summary>
        private string _sTitle = "";

        /// <summary>
        /// 标签文案，默认值：观看直播
        /// </summary>
        public string sTagText
        {
            get
            {
                return _sTagText;
            }
            set
            {
                _sTagText = value;
            }
        }
        private string _sTagText = "";

        /// <summary>
        /// 标签图标
        /// </summary>
        public string sTagIcon
        {
            get
            {
                return _sTagIcon;
            }
            set
            {
                _sTagIcon = value;
            }
        }
        private string _sTagIcon = "";

        /// <summary>
        /// 按钮文案，倒计时中状态：倒计时
        /// </summary>
        public string sTimingButton
        {
            get
            {
                return _sTimingButton;
            }
            set
            {
                _sTimingButton = value;
            }
        }
        /// <summary>
        /// The timing-state pair, button text and image, sits at tags 3 and 4.
        /// </summary>
        private string _sTimingButton = "";

        /// <summary>
        /// 图标，倒计时中或未领取状态默认图标
        /// </summary>
        public string sTimingImage
        {
            get
            {
                return _sTimingImage;
            }
            set
            {
                _sTimingImage = value;
            }
        }
        private string _sTimingImage = "";

        /// <summary>
        /// 按钮文案，参与任务中状态：抓到1个游戏世界任务立刻领取  抓到1个直播间任务立刻领取 抓到1个全平台任务立刻领取
        /// </summary>
        public string sFinishButton
        {
            get
            {
                return _sFinishButton;
            }
            set
            {
                _sFinishButton = value;
            }
        }
        /// <summary>
        /// The finish-state pair uses tags 5 and 6, the receive-state pair tags 7 and 8, and the
        /// failed-state pair tags 9 and 10.
        /// </summary>
        private string _sFinishButton = "";

        /// <summary>
        /// 图标
        /// </summary>
        public string sFinishImage
        {
            get
            {
                return _sFinishImage;
            }
            set
            {
                _sFinishImage = value;
            }
        }
        private string _sFinishImage = "";

        /// <summary>
        /// 领取按钮文案，可领取状态
        /// </summary>
        public string sReceiveButton
        {
            get
            {
                return _sReceiveButton;
            }
            set
            {
                _sReceiveButton = value;
            }
        }
        private string _sReceiveButton = "";

        /// <summary>
        /// 图标，可领取状态
        /// </summary>
        public string sReceiveImage
        {
            get
            {
                return _sReceiveImage;
            }
            set
            {
                _sReceiveImage = value;
            }
        }
        private string _sReceiveImage = "";

        /// <summary>
        /// 未领取按钮文案，默认值：可领取
        /// </summary>
        public string sFailedButton
        {
            get
            {
                return _sFailedButton;
            }
            set
            {
                _sFailedButton = value;
            }
        }
        private string _sFailedButton = "";

        /// <summary>
        /// 未领取図标
        /// </summary>
        public string sFailedImage
        {
            get
            {
                return _sFailedImage;
            }
            set
            {
                _sFailedImage = value;
            }
        }
        private string _sFailedImage = "";

        /// <summary>
        /// 背景图
        /// </summary>
        public string sBackImage
        {
            get
            {
                return _sBackImage;
            }
            set
            {
                _sBackImage = value;
            }
        }
        /// <summary>
        /// The background image is the last field, at tag 11.
        /// </summary>
        private string _sBackImage = "";

        /// <summary>
        /// 序列化对象
        /// </summary>        
        public override void WriteTo(JceOutputStream _os)
        {
            // Twelve strings at tags 0 to 11 in declaration order, each written with the same true
            // flag. Their order must match ReadFrom exactly.
            _os.Write(sTitle, 0, true);
            _os.Write(sTagText, 1, true);
            _os.Write(sTagIcon, 2, true);
            _os.Write(sTimingButton, 3, true);
            _os.Write(sTimingImage, 4, true);
            _os.Write(sFinishButton, 5, true);
            _os.Write(sFinishImage, 6, true);
            _os.Write(sReceiveButton, 7, true);
            _os.Write(sReceiveImage, 8, true);
            _os.Write(sFailedButton, 9, true);
            _os.Write(sFailedImage, 10, true);
            _os.Write(sBackImage, 11, true);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>        
        public override void ReadFrom(JceInputStream _is)
        {
            // Every read is optional. For example, a stream that omits tags 5 and 6 leaves the
            // finish button text and image as they were, which is empty on a new template.
            sTitle = _is.Read(sTitle, 0, false);
            sTagText = _is.Read(sTagText, 1, false);
            sTagIcon = _is.Read(sTagIcon, 2, false);
            sTimingButton = _is.Read(sTimingButton, 3, false);
            sTimingImage = _is.Read(sTimingImage, 4, false);
            sFinishButton = _is.Read(sFinishButton, 5, false);
            sFinishImage = _is.Read(sFinishImage, 6, false);
            sReceiveButton = _is.Read(sReceiveButton, 7, false);
            sReceiveImage = _is.Read(sReceiveImage, 8, false);
            sFailedButton = _is.Read(sFailedButton, 9, false);
            sFailedImage = _is.Read(sFailedImage, 10, false);
            sBackImage = _is.Read(sBackImage, 11, false);
        }

        /// <summary>
        /// 显示JCE对象
        /// </summary>        
        public override void Display(StringBuilder _os, int _level)
        {
            // Prints all twelve strings in tag order.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sTitle, "sTitle");
            _ds.Display(sTagText, "sTagText");
            _ds.Display(sTagIcon, "sTagIcon");
            _ds.Display(sTimingButton, "sTimingButton");
            _ds.Display(sTimingImage, "sTimingImage");
            _ds.Display(sFinishButton, "sFinishButton");
            _ds.Display(sFinishImage, "sFinishImage");
            _ds.Display(sReceiveButton, "sReceiveButton");
            _ds.Display(sReceiveImage, "sReceiveImage");
            _ds.Display(sFailedButton, "sFailedButton");
            _ds.Display(sFailedImage, "sFailedImage");
            _ds.Display(sBackImage, "sBackImage");
        }
    }
}
