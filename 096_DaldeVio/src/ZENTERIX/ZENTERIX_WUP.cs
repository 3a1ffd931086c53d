/*
 * Defines the request, response and data messages of a tag-based binary protocol built on the
 * Wup.Jce library, covering privilege items and user levels, pushed ad instructions, level-task
 * prizes, feed refreshes and batch history removal. Every class derives from JceStruct and keeps
 * the same three-method contract. WriteTo sends each field to a JceOutputStream under a fixed
 * numeric tag. ReadFrom takes the fields back from a JceInputStream by the same tags in the same
 * order. Display writes labelled values into a StringBuilder through a JceDisplayer. The tag
 * number, not the property name, identifies a field, so both methods of a class must agree on it;
 * no class holds static or shared state.
 */
using System.Text;
using System.Collections.Generic;

namespace ZENTERIX
{
    /// <summary>
    /// 权益单体结构
    /// </summary>
    public sealed class PrivilegeItemBase : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Creates an instance whose int fields are zero and whose string fields hold the empty
        /// string from their initializers, while the vDesLogo list stays null until it is assigned
        /// or filled by ReadFrom.
        /// </summary>
        public PrivilegeItemBase()
        {
        }

        /// <summary>
        /// 权益所对应的等级
        /// </summary>
        private int _iLevel;

        /// <summary>
        /// 权益所对应的等级
        /// </summary>
        public int iLevel
        {
            get
            {
                return this._iLevel;
            }
            // Stores any int, including negative values; nothing in this class bounds the level
            // before WriteTo sends it under tag 0.
            set
            {
                this._iLevel = value;
            }
        }

        /// <summary>
        /// 状态，是否点亮
        /// </summary>
        private int _iStatus;

        /// <summary>
        /// 状态，是否点亮
        /// </summary>
        public int iStatus
        {
            get
            {
                return this._iStatus;
            }
            // The status is kept as an int rather than a bool, so values other than 0 and 1 are
            // stored and serialized exactly as given.
            set
            {
                this._iStatus = value;
            }
        }

        /// <summary>
        /// 权益名
        /// </summary>
        private string _sName = "";

        /// <summary>
        /// 权益名
        /// </summary>
        public string sName
        {
            get
            {
                return this._sName;
            }
            // A null assignment replaces the empty-string default, and nothing here turns it back
            // into an empty string before WriteTo passes it to the stream.
            set
            {
                this._sName = value;
            }
        }

        /// <summary>
        /// 权益logo
        /// </summary>
        private string _sLogo = "";

        /// <summary>
        /// 权益logo
        /// </summary>
        public string sLogo
        {
            get
            {
                return this._sLogo;
            }
            set
            {
                this._sLogo = value;
            }
        }

        /// <summary>
        /// 权益详细描述
        /// </summary>
        private string _sDescription = "";

        /// <summary>
        /// 权益详细描述
        /// </summary>
        public string sDescription
        {
            get
            {
                return this._sDescription;
            }
            set
            {
                this._sDescription = value;
            }
        }

        /// <summary>
        /// 权益详解中对应的浮标图标
        /// </summary>
        public List<string> vDesLogo { get; set; }

        /// <summary>
        /// 跳转地址
        /// </summary>
        private string _sJumpUrl = "";

        /// <summary>
        /// 跳转地址
        /// </summary>
        public string sJumpUrl
        {
            get
            {
                return this._sJumpUrl;
            }
            set
            {
                this._sJumpUrl = value;
            }
        }

        /// <summary>
        /// redpoint 类型
        /// </summary>
        private int _iType;

        /// <summary>
        /// redpoint 类型
        /// </summary>
        public int iType
        {
            get
            {
                return this._iType;
            }
            set
            {
                this._iType = value;
            }
        }

        /// <summary>
        /// Sends the eight fields under tags 0 through 7 in declaration order. The strings go
        /// through the Write overload with a trailing true, while the ints and the list use the
        /// two-argument form. Renumbering any tag here also requires the same change in ReadFrom,
        /// or the round trip no longer lines up.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iLevel, 0);
            _os.Write(this.iStatus, 1);
            _os.Write(this.sName, 2, true);
            _os.Write(this.sLogo, 3, true);
            _os.Write(this.sDescription, 4, true);
            _os.Write(this.vDesLogo, 5);
            _os.Write(this.sJumpUrl, 6, true);
            _os.Write(this.iType, 7);
        }

        /// <summary>
        /// Reads tags 0 through 7 back into their properties, one for one with WriteTo. Each call
        /// passes the property's current value as the first argument and false as the third. A
        /// field added to WriteTo needs a matching line here under the same tag.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.iLevel = _is.Read(this.iLevel, 0, false);
            this.iStatus = _is.Read(this.iStatus, 1, false);
            this.sName = _is.Read(this.sName, 2, false);
            this.sLogo = _is.Read(this.sLogo, 3, false);
            this.sDescription = _is.Read(this.sDescription, 4, false);
            // Read returns the list as an object, so it is cast to List<string>. If the returned
            // object is of any other type, the cast throws InvalidCastException.
            this.vDesLogo = (List<string>)_is.Read(this.vDesLogo, 5, false);
            this.sJumpUrl = _is.Read(this.sJumpUrl, 6, false);
            this.iType = _is.Read(this.iType, 7, false);
        }

        /// <summary>
        /// Wraps the caller's StringBuilder in a JceDisplayer at the given nesting level and emits
        /// each field with a literal label. The labels are plain strings, so renaming a property
        /// leaves its old label in the output unless it is also edited here.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new(_os, _level);
            _ds.Display(this.iLevel, "iLevel");
            _ds.Display(this.iStatus, "iStatus");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.sLogo, "sLogo");
            _ds.Display(this.sDescription, "sDescription");
            _ds.Display(this.vDesLogo, "vDesLogo");
            _ds.Display(this.sJumpUrl, "sJumpUrl");
            _ds.Display(this.iType, "iType");
        }
    }

    /// <summary>
    /// 权益个人等级信息
    /// </summary>
    public sealed class PrivilegeUserBaseInfo : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Creates an instance with the level, the three experience values and the daily gain all
        /// at zero, and both strings empty.
        /// </summary>
        public PrivilegeUserBaseInfo()
        {
        }

        /// <summary>
        /// 昵称
        /// </summary>
        private string _sNickName = "";

        /// <summary>
        /// 昵称
        /// </summary>
        public string sNickName
        {
            get
            {
                return this._sNickName;
            }
            set
            {
                this._sNickName = value;
            }
        }

        /// <summary>
        /// 个人头像
        /// </summary>
        private string _sAvatar = "";

        /// <summary>
        /// 个人头像
        /// </summary>
        public string sAvatar
        {
            get
            {
                return this._sAvatar;
            }
            set
            {
                this._sAvatar = value;
            }
        }

        /// <summary>
        /// 当前等级
        /// </summary>
        private int _iLevel;

        /// <summary>
        /// 当前等级
        /// </summary>
        public int iLevel
        {
            get
            {
                return this._iLevel;
            }
            set
            {
                this._iLevel = value;
            }
        }

        /// <summary>
        /// 当前等级获取到的经验值
        /// </summary>
        private long _lLevelExp;

        /// <summary>
        /// 当前等级获取到的经验值
        /// </summary>
        public long lLevelExp
        {
            // lLevelExp, lNextLevelExp and lNext2LevelExp are separate stored values; no code here
            // checks that they rise, or derives one from another.
            get
            {
                return this._lLevelExp;
            }
            set
            {
                this._lLevelExp = value;
            }
        }

        /// <summary>
        /// 升到下一个等级要经验
        /// </summary>
        private long _lNextLevelExp;

        /// <summary>
        /// 升到下一个等级要经验
        /// </summary>
        public long lNextLevelExp
        {
            get
            {
                return this._lNextLevelExp;
            }
            set
            {
                this._lNextLevelExp = value;
            }
        }

        /// <summary>
        /// 升到下2个等级要经验
        /// </summary>
        private long _lNext2LevelExp;

        /// <summary>
        /// 升到下2个等级要经验
        /// </summary>
        public long lNext2LevelExp
        {
            get
            {
                return this._lNext2LevelExp;
            }
            set
            {
                this._lNext2LevelExp = value;
            }
        }

        /// <summary>
        /// 今日获取经验
        /// </summary>
        private long _lDailyIncExp;

        /// <summary>
        /// 今日获取经验
        /// </summary>
        public long lDailyIncExp
        {
            get
            {
                return this._lDailyIncExp;
            }
            set
            {
                this._lDailyIncExp = value;
            }
        }

        /// <summary>
        /// Unlike PrivilegeItemBase, this class puts its two strings first at tags 0 and 1 and
        /// follows with the int and four longs at tags 2 through 6. The long fields pick the long
        /// overload of Write by overload resolution.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sNickName, 0, true);
            _os.Write(this.sAvatar, 1, true);
            _os.Write(this.iLevel, 2);
            _os.Write(this.lLevelExp, 3);
            _os.Write(this.lNextLevelExp, 4);
            _os.Write(this.lNext2LevelExp, 5);
            _os.Write(this.lDailyIncExp, 6);
        }

        /// <summary>
        /// Passing each long property as the first argument selects the long overload of Read, so
        /// those results are assigned without a cast. The collection and struct reads elsewhere in
        /// this file do need one.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.sNickName = _is.Read(this.sNickName, 0, false);
            this.sAvatar = _is.Read(this.sAvatar, 1, false);
            this.iLevel = _is.Read(this.iLevel, 2, false);
            this.lLevelExp = _is.Read(this.lLevelExp, 3, false);
            this.lNextLevelExp = _is.Read(this.lNextLevelExp, 4, false);
            this.lNext2LevelExp = _is.Read(this.lNext2LevelExp, 5, false);
            this.lDailyIncExp = _is.Read(this.lDailyIncExp, 6, false);
        }

        /// <summary>
        /// Lists the seven fields in tag order under labels that match their property names.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new(_os, _level);
            _ds.Display(this.sNickName, "sNickName");
            _ds.Display(this.sAvatar, "sAvatar");
            _ds.Display(this.iLevel, "iLevel");
            _ds.Display(this.lLevelExp, "lLevelExp");
            _ds.Display(this.lNextLevelExp, "lNextLevelExp");
            _ds.Display(this.lNext2LevelExp, "lNext2LevelExp");
            _ds.Display(this.lDailyIncExp, "lDailyIncExp");
        }
    }

    /// <summary>
    /// 推射灯指令
    /// </summary>
    public sealed class PushRtbInstruction : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Creates an instance with notice set to true, the only bool in this file and the only
        /// value-type field given a non-zero start. The other numeric fields start at zero, the
        /// strings start empty, and layout keeps its type's default.
        /// </summary>
        public PushRtbInstruction()
        {
        }

        private long _presenterId;

        public long presenterId
        {
            get
            {
                return this._presenterId;
            }
            set
            {
                this._presenterId = value;
            }
        }

        /// <summary>
        /// 广告样式
        /// </summary>
        public PresenterServer.AdLayout layout { get; set; }

        /// <summary>
        /// 最大展示时常
        /// </summary>
        private int _maxDuration;

        /// <summary>
        /// 最大展示时常
        /// </summary>
        public int maxDuration
        {
            // maxDuration, noticeDuration and videoMaxDuration are three separate int durations;
            // no code here relates them to one another or fixes their unit.
            get
            {
                return this._maxDuration;
            }
            set
            {
                this._maxDuration = value;
            }
        }

        /// <summary>
        /// 广位代码
        /// </summary>
        private string _slotCode = "";

        /// <summary>
        /// 广位代码
        /// </summary>
        public string slotCode
        {
            get
            {
                return this._slotCode;
            }
            set
            {
                this._slotCode = value;
            }
        }

        /// <summary>
        /// 广告数量
        /// </summary>
        private int _slotCnt;

        /// <summary>
        /// 广告数量
        /// </summary>
        public int slotCnt
        {
            get
            {
                return this._slotCnt;
            }
            // slotCnt is stored and written at tag 4 exactly as given; nothing ties it to slotCode
            // or to any other field here.
            set
            {
                this._slotCnt = value;
            }
        }

        /// <summary>
        /// 关闭按钮是否出现
        /// </summary>
        private int _closeButtonAppear;

        /// <summary>
        /// 关闭按钮是否出现
        /// </summary>
        public int closeButtonAppear
        {
            get
            {
                return this._closeButtonAppear;
            }
            // closeButtonAppear is an int while notice is a bool, so the two go through different
            // Write and Read overloads and cannot swap types without changing what goes on the
            // wire.
            set
            {
                this._closeButtonAppear = value;
            }
        }

        /// <summary>
        /// 是否有弹幕
        /// </summary>
        private bool _notice = true;

        /// <summary>
        /// 是否有弹幕
        /// </summary>
        public bool notice
        {
            get
            {
                return this._notice;
            }
            // Because the field starts as true, a fresh instance sends true at tag 6 unless the
            // caller clears it first.
            set
            {
                this._notice = value;
            }
        }

        /// <summary>
        /// 弹幕时长
        /// </summary>
        private int _noticeDuration;

        /// <summary>
        /// 弹幕时长
        /// </summary>
        public int noticeDuration
        {
            get
            {
                return this._noticeDuration;
            }
            set
            {
                this._noticeDuration = value;
            }
        }

        /// <summary>
        /// 弹幕文本
        /// </summary>
        private string _noticeText = "";

        /// <summary>
        /// 弹幕文本
        /// </summary>
        public string noticeText
        {
            get
            {
                return this._noticeText;
            }
            set
            {
                this._noticeText = value;
            }
        }

        /// <summary>
        /// 背景图片地址
        /// </summary>
        private string _bgImg = "";

        /// <summary>
        /// 背景图片地址
        /// </summary>
        public string bgImg
        {
            get
            {
                return this._bgImg;
            }
            set
            {
                this._bgImg = value;
            }
        }

        /// <summary>
        /// 文本区文案
        /// </summary>
        private string _recText = "";

        /// <summary>
        /// 文本区文案
        /// </summary>
        public string recText
        {
            get
            {
                return this._recText;
            }
            set
            {
                this._recText = value;
            }
        }

        /// <summary>
        /// 视频最大播放时长
        /// </summary>
        private int _videoMaxDuration;

        /// <summary>
        /// 视频最大播放时长
        /// </summary>
        public int videoMaxDuration
        {
            get
            {
                return this._videoMaxDuration;
            }
            set
            {
                this._videoMaxDuration = value;
            }
        }

        /// <summary>
        /// pc web媒体区背景图
        /// </summary>
        private string _pcWebBgPic = "";

        /// <summary>
        /// pc web媒体区背景图
        /// </summary>
        public string pcWebBgPic
        {
            get
            {
                return this._pcWebBgPic;
            }
            set
            {
                this._pcWebBgPic = value;
            }
        }

        /// <summary>
        /// 打开场景
        /// </summary>
        private string _popupWindowKey = "";

        /// <summary>
        /// 打开场景
        /// </summary>
        public string popupWindowKey
        {
            get
            {
                return this._popupWindowKey;
            }
            set
            {
                this._popupWindowKey = value;
            }
        }

        /// <summary>
        /// Uses tags 0 through 13 with no gaps, so a new field would take tag 14. The six strings
        /// use the overload with a trailing true, and layout goes out as a single value at tag 1.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.presenterId, 0);
            _os.Write(this.layout, 1);
            _os.Write(this.maxDuration, 2);
            _os.Write(this.slotCode, 3, true);
            _os.Write(this.slotCnt, 4);
            _os.Write(this.closeButtonAppear, 5);
            _os.Write(this.notice, 6);
            _os.Write(this.noticeDuration, 7);
            _os.Write(this.noticeText, 8, true);
            _os.Write(this.bgImg, 9, true);
            _os.Write(this.recText, 10, true);
            _os.Write(this.videoMaxDuration, 11);
            _os.Write(this.pcWebBgPic, 12, true);
            _os.Write(this.popupWindowKey, 13, true);
        }

        /// <summary>
        /// Reads the fourteen tags in the same order WriteTo writes them. layout is the only cast
        /// in this method, because Read returns it as an object, and the cast throws
        /// InvalidCastException if that object is not an AdLayout.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.presenterId = _is.Read(this.presenterId, 0, false);
            this.layout = (PresenterServer.AdLayout)_is.Read(this.layout, 1, false);
            this.maxDuration = _is.Read(this.maxDuration, 2, false);
            this.slotCode = _is.Read(this.slotCode, 3, false);
            this.slotCnt = _is.Read(this.slotCnt, 4, false);
            this.closeButtonAppear = _is.Read(this.closeButtonAppear, 5, false);
            this.notice = _is.Read(this.notice, 6, false);
            this.noticeDuration = _is.Read(this.noticeDuration, 7, false);
            this.noticeText = _is.Read(this.noticeText, 8, false);
            this.bgImg = _is.Read(this.bgImg, 9, false);
            this.recText = _is.Read(this.recText, 10, false);
            this.videoMaxDuration = _is.Read(this.videoMaxDuration, 11, false);
            this.pcWebBgPic = _is.Read(this.pcWebBgPic, 12, false);
            this.popupWindowKey = _is.Read(this.popupWindowKey, 13, false);
        }

        /// <summary>
        /// Lists all fourteen fields in tag order, including the nested layout value under the
        /// label layout.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new(_os, _level);
            _ds.Display(this.presenterId, "presenterId");
            _ds.Display(this.layout, "layout");
            _ds.Display(this.maxDuration, "maxDuration");
            _ds.Display(this.slotCode, "slotCode");
            _ds.Display(this.slotCnt, "slotCnt");
            _ds.Display(this.closeButtonAppear, "closeButtonAppear");
            _ds.Display(this.notice, "notice");
            _ds.Display(this.noticeDuration, "noticeDuration");
            _ds.Display(this.noticeText, "noticeText");
            _ds.Display(this.bgImg, "bgImg");
            _ds.Display(this.recText, "recText");
            _ds.Display(this.videoMaxDuration, "videoMaxDuration");
            _ds.Display(this.pcWebBgPic, "pcWebBgPic");
            _ds.Display(this.popupWindowKey, "popupWindowKey");
        }
    }

    /// <summary>
    /// 领取等级任务奖励请求
    /// </summary>
    public sealed class ReceiveUserLevelTaskPrizeReq : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// tId starts at its type's default and iTaskId at zero, so both are assigned before
        /// WriteTo builds the request.
        /// </summary>
        public ReceiveUserLevelTaskPrizeReq()
        {
        }

        /// <summary>
        /// 用户
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }

        /// <summary>
        /// 任务id
        /// </summary>
        private int _iTaskId;

        /// <summary>
        /// 任务id
        /// </summary>
        public int iTaskId
        {
            get
            {
                return this._iTaskId;
            }
            set
            {
                this._iTaskId = value;
            }
        }

        /// <summary>
        /// Writes the user at tag 0 and the task id at tag 1, the same two tags ReadFrom below
        /// reads.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.iTaskId, 1);
        }

        /// <summary>
        /// Casts the tag-0 result to ZENTERIX.UserId, which throws InvalidCastException for any
        /// other type. iTaskId needs no cast because the int overload of Read is chosen.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId)_is.Read(this.tId, 0, false);
            this.iTaskId = _is.Read(this.iTaskId, 1, false);
        }

        /// <summary>
        /// Emits the nested user value first, then the task id.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.iTaskId, "iTaskId");
        }
    }

    /// <summary>
    /// 领取等级任务奖励返回
    /// </summary>
    public sealed class ReceiveUserLevelTaskPrizeRsp : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Creates a response with iSuccess at zero, vPrize null and every string empty.
        /// </summary>
        public ReceiveUserLevelTaskPrizeRsp()
        {
        }

        /// <summary>
        /// 是否成功 0成功 1失败
        /// </summary>
        private int _iSuccess;

        /// <summary>
        /// 是否成功 0成功 1失败
        /// </summary>
        public int iSuccess
        {
            get
            {
                return this._iSuccess;
            }
            // Any int is stored; nothing here limits the field to the two values in its
            // description.
            set
            {
                this._iSuccess = value;
            }
        }

        /// <summary>
        /// 物品奖励
        /// </summary>
        public List<ZENTERIX.UserLevelTaskPrize> vPrize { get; set; }

        /// <summary>
        /// 提示消息
        /// </summary>
        private string _sMessage = "";

        /// <summary>
        /// 提示消息
        /// </summary>
        public string sMessage
        {
            get
            {
                return this._sMessage;
            }
            set
            {
                this._sMessage = value;
            }
        }

        /// <summary>
        /// 兼容UDB的错误码字段，发生365警告并且可解决，需要返回对应错误码，前端客户端自动响应UDB弹窗
        /// </summary>
        private int _iElriliaCode;

        /// <summary>
        /// 兼容UDB的错误码字段，发生365警告并且可解决，需要返回对应错误码，前端客户端自动响应UDB弹窗
        /// </summary>
        public int iElriliaCode
        {
            get
            {
                return this._iElriliaCode;
            }
            // Sent at tag 3 next to sElriliaData at tag 4. Both are written and read independently
            // of iSuccess, so setting one leaves the others unchanged.
            set
            {
                this._iElriliaCode = value;
            }
        }

        /// <summary>
        /// 兼容UDB的data字段，发生365警告并且可解决，需要返回对应错误码，前端客户端自动响应UDB弹窗
        /// </summary>
        private string _sElriliaData = "";

        /// <summary>
        /// 兼容UDB的data字段，发生365警告并且可解决，需要返回对应错误码，前端客户端自动响应UDB弹窗
        /// </summary>
        public string sElriliaData
        {
            get
            {
                return this._sElriliaData;
            }
            set
            {
                this._sElriliaData = value;
            }
        }

        /// <summary>
        /// 按钮文案
        /// </summary>
        private string _sButtonText = "";

        /// <summary>
        /// 按钮文案
        /// </summary>
        public string sButtonText
        {
            get
            {
                return this._sButtonText;
            }
            set
            {
                this._sButtonText = value;
            }
        }

        /// <summary>
        /// 按钮射灯链接
        /// </summary>
        private string _sButtonAction = "";

        /// <summary>
        /// 按钮射灯链接
        /// </summary>
        public string sButtonAction
        {
            get
            {
                return this._sButtonAction;
            }
            set
            {
                this._sButtonAction = value;
            }
        }

        /// <summary>
        /// Writes the status int at tag 0, the prize list at tag 1 and iElriliaCode at tag 3. The
        /// four strings go at tags 2, 4, 5 and 6 through the overload with a trailing true.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iSuccess, 0);
            _os.Write(this.vPrize, 1);
            _os.Write(this.sMessage, 2, true);
            _os.Write(this.iElriliaCode, 3);
            _os.Write(this.sElriliaData, 4, true);
            _os.Write(this.sButtonText, 5, true);
            _os.Write(this.sButtonAction, 6, true);
        }

        /// <summary>
        /// Reads the same seven tags in the same order WriteTo writes them.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.iSuccess = _is.Read(this.iSuccess, 0, false);
            // Casts the value returned for tag 1 to a list of UserLevelTaskPrize and assigns it,
            // replacing whatever list vPrize held before, including null.
            this.vPrize = (List<ZENTERIX.UserLevelTaskPrize>)_is.Read(this.vPrize, 1, false);
            this.sMessage = _is.Read(this.sMessage, 2, false);
            this.iElriliaCode = _is.Read(this.iElriliaCode, 3, false);
            this.sElriliaData = _is.Read(this.sElriliaData, 4, false);
            this.sButtonText = _is.Read(this.sButtonText, 5, false);
            this.sButtonAction = _is.Read(this.sButtonAction, 6, false);
        }

        /// <summary>
        /// Emits the status, the prize list, the message, the two Elrilia fields and the two button
        /// fields, in that order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new(_os, _level);
            _ds.Display(this.iSuccess, "iSuccess");
            _ds.Display(this.vPrize, "vPrize");
            _ds.Display(this.sMessage, "sMessage");
            _ds.Display(this.iElriliaCode, "iElriliaCode");
            _ds.Display(this.sElriliaData, "sElriliaData");
            _ds.Display(this.sButtonText, "sButtonText");
            _ds.Display(this.sButtonAction, "sButtonAction");
        }
    }

    /// <summary>
    /// 强学习请求
    /// </summary>
    public sealed class RefreshCollectionModuleReq : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Creates a request whose tId, vContext and mpExtInfo start at their defaults, which is
        /// null for the list and the dictionary, with iGameId at zero.
        /// </summary>
        public RefreshCollectionModuleReq()
        {
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }

        /// <summary>
        /// 游戏ID
        /// </summary>
        private int _iGameId;

        /// <summary>
        /// 游戏ID
        /// </summary>
        public int iGameId
        {
            get
            {
                return this._iGameId;
            }
            set
            {
                this._iGameId = value;
            }
        }

        /// <summary>
        /// 上下文
        /// </summary>
        public List<byte> vContext { get; set; }

        /// <summary>
        /// 扩展信息字典
        /// </summary>
        public Dictionary<string, string> mpExtInfo { get; set; }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.iGameId, 1);
            // vContext goes out as a list of bytes at tag 2, while RefreshCollectionModuleRsp
            // declares a vContext of the same List<byte> type at tag 1. The tag therefore differs
            // between request and reply.
            _os.Write(this.vContext, 2);
            _os.Write(this.mpExtInfo, 3);
        }

        /// <summary>
        /// Three of the four reads are cast: tId to UserId, vContext to List&lt;byte&gt; and
        /// mpExtInfo to Dictionary&lt;string, string&gt;. Each cast throws InvalidCastException if
        /// Read returns another type.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId)_is.Read(this.tId, 0, false);
            this.iGameId = _is.Read(this.iGameId, 1, false);
            this.vContext = (List<byte>)_is.Read(this.vContext, 2, false);
            this.mpExtInfo = (Dictionary<string, string>)_is.Read(this.mpExtInfo, 3, false);
        }

        /// <summary>
        /// Emits the user, the game id, the byte context and the extension map, in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.iGameId, "iGameId");
            _ds.Display(this.vContext, "vContext");
            _ds.Display(this.mpExtInfo, "mpExtInfo");
        }
    }

    /// <summary>
    /// 刷新强学习请求返回
    /// </summary>
    public sealed class RefreshCollectionModuleRsp : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Creates a response whose two list properties stay null until they are assigned or read.
        /// </summary>
        public RefreshCollectionModuleRsp()
        {
        }

        /// <summary>
        /// 列表
        /// </summary>
        public List<ZENTERIX.PcCollectionSlotAdPlaylet> vCollectionList { get; set; }

        /// <summary>
        /// 上下文
        /// </summary>
        public List<byte> vContext { get; set; }

        /// <summary>
        /// The list of PcCollectionSlotAdPlaylet entries takes tag 0 and the context bytes take tag
        /// 1.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.vCollectionList, 0);
            _os.Write(this.vContext, 1);
        }

        /// <summary>
        /// Both results are cast back to their list types, matching the two tags WriteTo uses.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.vCollectionList = (List<ZENTERIX.PcCollectionSlotAdPlaylet>)_is.Read(this.vCollectionList, 0, false);
            this.vContext = (List<byte>)_is.Read(this.vContext, 1, false);
        }

        /// <summary>
        /// Emits the collection list and then the context under their property names.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new(_os, _level);
            _ds.Display(this.vCollectionList, "vCollectionList");
            _ds.Display(this.vContext, "vContext");
        }
    }

    /// <summary>
    /// 刷新pcfocus推荐位item请求结构  Cmd: 7034   Service : PcFocusProxyObj
    /// </summary>
    public sealed class RefreshPcFocusListItemReq : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Creates a request with iRefreshPos at zero and the user, context, map and both lists at
        /// their defaults.
        /// </summary>
        public RefreshPcFocusListItemReq()
        {
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }

        /// <summary>
        /// 刷新原因
        /// </summary>
        private int _iRefreshPos;

        /// <summary>
        /// 刷新原因
        /// </summary>
        public int iRefreshPos
        {
            get
            {
                return this._iRefreshPos;
            }
            set
            {
                this._iRefreshPos = value;
            }
        }

        /// <summary>
        /// 上下文
        /// </summary>
        public List<byte> vContext { get; set; }

        /// <summary>
        /// 扩展信息字典
        /// </summary>
        public Dictionary<string, string> mpExtInfo { get; set; }

        /// <summary>
        /// 曝光信息
        /// </summary>
        public List<Dictionary<int, long>> vExposureId { get; set; }

        /// <summary>
        /// 其他房间
        /// </summary>
        public List<ZENTERIX.PcFocusItemInfo> vOtherFocusItem { get; set; }

        /// <summary>
        /// Writes six fields at tags 0 through 5. vExposureId is a list whose elements are
        /// int-to-long dictionaries, so tag 4 carries a container nested inside another container.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.iRefreshPos, 1);
            _os.Write(this.vContext, 2);
            _os.Write(this.mpExtInfo, 3);
            _os.Write(this.vExposureId, 4);
            _os.Write(this.vOtherFocusItem, 5);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId)_is.Read(this.tId, 0, false);
            this.iRefreshPos = _is.Read(this.iRefreshPos, 1, false);
            this.vContext = (List<byte>)_is.Read(this.vContext, 2, false);
            this.mpExtInfo = (Dictionary<string, string>)_is.Read(this.mpExtInfo, 3, false);
            // The cast target spells out the nested generic type exactly. A List<Dictionary<int,
            // long>> is not interchangeable with, for instance, a List<object>, so any other
            // returned type throws InvalidCastException here.
            this.vExposureId = (List<Dictionary<int, long>>)_is.Read(this.vExposureId, 4, false);
            this.vOtherFocusItem = (List<ZENTERIX.PcFocusItemInfo>)_is.Read(this.vOtherFocusItem, 5, false);
        }

        /// <summary>
        /// Emits the six fields in tag order, including both nested lists.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.iRefreshPos, "iRefreshPos");
            _ds.Display(this.vContext, "vContext");
            _ds.Display(this.mpExtInfo, "mpExtInfo");
            _ds.Display(this.vExposureId, "vExposureId");
            _ds.Display(this.vOtherFocusItem, "vOtherFocusItem");
        }
    }

    /// <summary>
    /// 刷新pcfocus推荐位item应答结构  Cmd: 7034   Service : PcFocusProxyObj
    /// </summary>
    public sealed class RefreshPcFocusListItemRsp : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Creates a response whose item list and context start null.
        /// </summary>
        public RefreshPcFocusListItemRsp()
        {
        }

        /// <summary>
        /// 刷新后的外显结构
        /// </summary>
        public List<ZENTERIX.PcRecItem> vFocusItem { get; set; }

        /// <summary>
        /// 上下文
        /// </summary>
        public List<byte> vContext { get; set; }

        /// <summary>
        /// The refreshed PcRecItem list takes tag 0 and the context bytes take tag 1, the same
        /// layout as RefreshCollectionModuleRsp.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.vFocusItem, 0);
            _os.Write(this.vContext, 1);
        }

        /// <summary>
        /// Casts both results back to their list types in tag order.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.vFocusItem = (List<ZENTERIX.PcRecItem>)_is.Read(this.vFocusItem, 0, false);
            this.vContext = (List<byte>)_is.Read(this.vContext, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new(_os, _level);
            _ds.Display(this.vFocusItem, "vFocusItem");
            _ds.Display(this.vContext, "vContext");
        }
    }

    /// <summary>
    /// A request carrying a user and a list of content strings. It writes and reads tag 0 and tag 2
    /// only, so tag 1 is unused.
    /// </summary>
    public sealed class RefreshPcInteractDataReq : global::Wup.Jce.JceStruct
    {
        public RefreshPcInteractDataReq()
        {
        }

        /// <summary>
        /// tId is an auto-property left at its default by the empty constructor, as is vContent.
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }

        public List<string> vContent { get; set; }

        /// <summary>
        /// vContent goes out under tag 2 rather than 1, and ReadFrom also reads it at tag 2, so the
        /// two methods agree.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.vContent, 2);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId)_is.Read(this.tId, 0, false);
            this.vContent = (List<string>)_is.Read(this.vContent, 2, false);
        }

        /// <summary>
        /// Emits the user and the content list under their property names.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.vContent, "vContent");
        }
    }

    /// <summary>
    /// A response holding a single list of PcInteractData at tag 1; tag 0 is neither written nor
    /// read.
    /// </summary>
    public sealed class RefreshPcInteractDataRsp : global::Wup.Jce.JceStruct
    {
        public RefreshPcInteractDataRsp()
        {
        }

        public List<ZENTERIX.PcInteractData> vInteract { get; set; }

        /// <summary>
        /// The only field is written at tag 1.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.vInteract, 1);
        }

        /// <summary>
        /// Reads tag 1 and casts the result to a list of PcInteractData, which throws
        /// InvalidCastException for any other type.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.vInteract = (List<ZENTERIX.PcInteractData>)_is.Read(this.vInteract, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new(_os, _level);
            _ds.Display(this.vInteract, "vInteract");
        }
    }

    /// <summary>
    /// 批量删除已观看记录请求
    /// </summary>
    public sealed class RemoveUserViewLiveHistoryBatchReq : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Creates a request whose user and id list start at their defaults.
        /// </summary>
        public RemoveUserViewLiveHistoryBatchReq()
        {
        }

        /// <summary>
        /// 用户信息
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }

        /// <summary>
        /// 要删除的直播id
        /// </summary>
        public List<long> vPid { get; set; }

        /// <summary>
        /// The ids to remove go out at tag 1 as a List&lt;long&gt;. Duplicates are not filtered
        /// here; the list is written exactly as given.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.vPid, 1);
        }

        /// <summary>
        /// Casts tag 0 to UserId and tag 1 to List&lt;long&gt;, in the same order WriteTo uses.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId)_is.Read(this.tId, 0, false);
            this.vPid = (List<long>)_is.Read(this.vPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.vPid, "vPid");
        }
    }

    /// <summary>
    /// 批量删除已观看记录返回
    /// </summary>
    public sealed class RemoveUserViewLiveHistoryBatchRsp : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Creates a response whose only field, sMessage, starts as the empty string.
        /// </summary>
        public RemoveUserViewLiveHistoryBatchRsp()
        {
        }

        /// <summary>
        /// 消息内容，用于展示提示
        /// </summary>
        private string _sMessage = "";

        /// <summary>
        /// 消息内容，用于展示提示
        /// </summary>
        public string sMessage
        {
            get
            {
                return this._sMessage;
            }
            set
            {
                this._sMessage = value;
            }
        }

        /// <summary>
        /// Writes the single string at tag 0 through the overload with a trailing true.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, true);
        }

        /// <summary>
        /// Reads tag 0 back into sMessage without a cast, because the string overload is chosen.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
        }
    }

    /// <summary>
    /// 批量删除观看记录请求
    /// </summary>
    public sealed class RemoveUserViewVideoHistoryBatchReq : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Creates a request whose user and video id list start at their defaults.
        /// </summary>
        public RemoveUserViewVideoHistoryBatchReq()
        {
        }

        /// <summary>
        /// 用户信息
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }

        /// <summary>
        /// 要删除的视频id
        /// </summary>
        public List<long> vVid { get; set; }

        /// <summary>
        /// Mirrors the live-history request with the same tags and types, carrying vVid in place of
        /// vPid.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.vVid, 1);
        }

        /// <summary>
        /// Casts tag 0 to UserId and tag 1 to List&lt;long&gt;, matching WriteTo.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId)_is.Read(this.tId, 0, false);
            this.vVid = (List<long>)_is.Read(this.vVid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.vVid, "vVid");
        }
    }

    /// <summary>
    /// 批量删除观看记录返回
    /// </summary>
    public sealed class RemoveUserViewVideoHistoryBatchRsp : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Creates a response whose message starts empty, the same shape as the live-history
        /// removal reply.
        /// </summary>
        public RemoveUserViewVideoHistoryBatchRsp()
        {
        }

        /// <summary>
        /// 消息内容，用于展示提示
        /// </summary>
        private string _sMessage = "";

        /// <summary>
        /// 消息内容，用于展示提示
        /// </summary>
        public string sMessage
        {
            get
            {
                return this._sMessage;
            }
            set
            {
                this._sMessage = value;
            }
        }

        /// <summary>
        /// Writes the message at tag 0, the only field this response carries.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, true);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
        }
    }

    /// <summary>
    /// 射灯推送结构
    /// </summary>
    public sealed class RtbInstructionInfo : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Creates a wrapper whose tIns starts at its default and whose delay is zero, so a caller
        /// assigns both before writing.
        /// </summary>
        public RtbInstructionInfo()
        {
        }

        /// <summary>
        /// 射灯内容
        /// </summary>
        public ZENTERIX.PushRtbInstruction tIns { get; set; }

        /// <summary>
        /// 推到客户端后延迟时间
        /// </summary>
        private int _iDelay;

        /// <summary>
        /// 推到客户端后延迟时间
        /// </summary>
        public int iDelay
        {
            get
            {
                return this._iDelay;
            }
            set
            {
                this._iDelay = value;
            }
        }

        /// <summary>
        /// Writes the nested PushRtbInstruction as one value under tag 0, then the delay at tag 1.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tIns, 0);
            _os.Write(this.iDelay, 1);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            // Casts the tag-0 result to PushRtbInstruction. As with every read in this file, the
            // current value of the property is passed as the first argument.
            this.tIns = (ZENTERIX.PushRtbInstruction)_is.Read(this.tIns, 0, false);
            this.iDelay = _is.Read(this.iDelay, 1, false);
        }

        /// <summary>
        /// Emits the nested instruction under the label tIns and then the delay.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new(_os, _level);
            _ds.Display(this.tIns, "tIns");
            _ds.Display(this.iDelay, "iDelay");
        }
    }
}
