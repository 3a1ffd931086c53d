/*
 * Defines parameter messages passed to and from a live room. DeviceGuid, BeginLiveReq and
 * TransToLive are key/value pairs of strings: context picks an operation, usually one of the
 * listed negative codes, and value carries its argument. The other types are fixed-shape records:
 * a template change, a start-sharing result, a double-click-back toggle, a take-over result,
 * volume levels, a stream name and video window geometry. Each type emits every field under a
 * numeric tag in WriteTo, reads the same tags back in ReadFrom with the current value as the
 * fallback, and prints them in Display in that order. The tag numbers define compatibility with
 * the peer, so changing a tag breaks the other side even if the property name stays the same.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ModuleInterface
{
    /// <summary>
    /// 设置设备GUID
    /// </summary>
    public sealed class DeviceGuid : Wup.Jce.JceStruct
    {
        /// <summary>
        ///标示符
        ///-1=设备Guid
        ///-2=设置设备Guid上报时间戳
        ///-3=清除设备Guid上报时间戳
        ///-4=上报设备Guid至服务端
        /// </summary>
        private string _context = "";
        /// <summary>
        /// The selector codes listed above travel as text in this string, not as an int. The sender
        /// formats the number and the receiver must compare strings.
        /// </summary>
        public string context
        {
            get
            {
                return _context;
            }
            set
            {
                _context = value;
            }
        }

        /// <summary>
        ///值
        /// </summary>
        private string _value = "";
        /// <summary>
        /// What value means depends entirely on context. Both strings start as "", so an instance
        /// that was never filled sends two empty strings.
        /// </summary>
        public string value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
        /// <summary>
        /// context goes out under tag 0 and value under tag 1. Nothing here checks that context is
        /// one of the listed codes.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(context, 0, false);
            _os.Write(value, 1, false);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // If either tag is absent, the field keeps its current string.
            context = _is.Read(context, 0, false);
            value = _is.Read(value, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(context, "context");
            _ds.Display(value, "value");
        }
    }

    /// <summary>
    /// 换模版
    /// </summary>
    public sealed class ChangeTemplate : Wup.Jce.JceStruct
    {
        /// <summary>
        ///模版来源类型
        ///0=yy分享的模版
        ///1=其他用户的模版（还没有此功能）
        /// </summary>
        private long _lSourceType = 0L;
        /// <summary>
        /// lSourceType is a long even though the listed codes are 0 and 1, so it occupies a 64-bit
        /// slot under tag 0.
        /// </summary>
        public long lSourceType
        {
            get
            {
                return _lSourceType;
            }
            set
            {
                _lSourceType = value;
            }
        }

        /// <summary>
        ///游戏id
        /// </summary>
        private long _lGameId = 0L;
        public long lGameId
        {
            get
            {
                return _lGameId;
            }
            set
            {
                _lGameId = value;
            }
        }

        /// <summary>
        ///上传人id
        /// </summary>
        private long _lUid = 0L;
        /// <summary>
        /// lUid is written under tag 3, not 2; see WriteTo.
        /// </summary>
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

        /// <summary>
        ///主播频道号id
        /// </summary>
        private long _lTid = 0L;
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

        /// <summary>
        ///主播子频道号id
        /// </summary>
        private long _lSid = 0L;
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

        /// <summary>
        ///huya房间id
        /// </summary>
        private long _lRoomId = 0L;
        public long lRoomId
        {
            get
            {
                return _lRoomId;
            }
            set
            {
                _lRoomId = value;
            }
        }

        /// <summary>
        ///yy房间id
        /// </summary>
        private long _lYYIM = 0L;
        public long lYYIM
        {
            get
            {
                return _lYYIM;
            }
            set
            {
                _lYYIM = value;
            }
        }

        /// <summary>
        /// bHasVideo defaults to true, unlike the numeric fields, which default to 0. A fresh
        /// instance, or one read from a stream lacking tag 8, therefore reports video as present.
        /// </summary>
        private bool _bHasVideo = true;
        public bool bHasVideo
        {
            get
            {
                return _bHasVideo;
            }
            set
            {
                _bHasVideo = value;
            }
        }
        /// <summary>
        /// The tags run 0, 1, then 3 through 8, and tag 2 is never used. A peer must map lUid to
        /// tag 3, and adding a new field under tag 2 would not collide with any existing one.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lSourceType, 0);
            _os.Write(lGameId, 1);
            _os.Write(lUid, 3);
            _os.Write(lTid, 4);
            _os.Write(lSid, 5);
            _os.Write(lRoomId, 6);
            _os.Write(lYYIM, 7);
            _os.Write(bHasVideo, 8);
        }
        /// <summary>
        /// The reads mirror the gap at tag 2. Each absent tag leaves its field unchanged, so
        /// bHasVideo stays true if tag 8 is missing.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lSourceType = _is.Read(lSourceType, 0, false);
            lGameId = _is.Read(lGameId, 1, false);
            lUid = _is.Read(lUid, 3, false);
            lTid = _is.Read(lTid, 4, false);
            lSid = _is.Read(lSid, 5, false);
            lRoomId = _is.Read(lRoomId, 6, false);
            lYYIM = _is.Read(lYYIM, 7, false);
            bHasVideo = _is.Read(bHasVideo, 8, false);
        }
        /// <summary>
        /// The fields print in the same order they are written, with the unused tag 2 simply not
        /// appearing.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lSourceType, "lSourceType");
            _ds.Display(lGameId, "lGameId");
            _ds.Display(lUid, "lUid");
            _ds.Display(lTid, "lTid");
            _ds.Display(lSid, "lSid");
            _ds.Display(lRoomId, "lRoomId");
            _ds.Display(lYYIM, "lYYIM");
            _ds.Display(bHasVideo, "bHasVideo");
        }
    }

    /// <summary>
    /// 开始共享透传参数
    /// </summary>
    public sealed class BeginLiveReq : Wup.Jce.JceStruct
    {
        /// <summary>
        ///请求透传业务字段
        ///[context] : [value]
        ///*[costFlag]:消费开关
        /// </summary>
        private string _context = "";
        /// <summary>
        /// context and value form one pair. For the cost switch named above, context holds that key
        /// and value holds its setting, both as strings.
        /// </summary>
        public string context
        {
            get
            {
                return _context;
            }
            set
            {
                _context = value;
            }
        }

        /// <summary>
        ///请求透传业务字段
        ///[context] : [value]
        ///*[costFlag]:消费开关
        /// </summary>
        private string _value = "";
        public string value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        ///开启共享类型
        ///0=直接上麦开共享
        ///1=房主开共享
        /// </summary>
        private int _iType = 0;
        /// <summary>
        /// iType is an int under tag 2 and defaults to 0, the first of the two listed start modes.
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
        /// Both strings are written under tags 0 and 1 before the type under tag 2.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(context, 0, false);
            _os.Write(value, 1, false);
            _os.Write(iType, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // A stream missing tag 2 leaves iType at 0, which is indistinguishable from an
            // explicit 0.
            context = _is.Read(context, 0, false);
            value = _is.Read(value, 1, false);
            iType = _is.Read(iType, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(context, "context");
            _ds.Display(value, "value");
            _ds.Display(iType, "iType");
        }
    }

    /// <summary>
    /// 开始共享返回参数
    /// </summary>
    public sealed class BeginLiveRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        ///返回码 -1=参数错误 -2=禁播 -3=头牌未关注艺人 -4=余额不足 -11=无录制权限 -12=模版已下架
        /// </summary>
        private int _iCode = 0;
        /// <summary>
        /// Every listed failure code is negative. A fresh response, or one decoded without tag 0,
        /// reads 0.
        /// </summary>
        public int iCode
        {
            get
            {
                return _iCode;
            }
            set
            {
                _iCode = value;
            }
        }

        /// <summary>
        ///新建房间sessionId
        /// </summary>
        private long _lSessionId = 0L;
        /// <summary>
        /// lSessionId is a long under tag 1 and stays 0 if the stream omits it.
        /// </summary>
        public long lSessionId
        {
            get
            {
                return _lSessionId;
            }
            set
            {
                _lSessionId = value;
            }
        }

        /// <summary>
        ///返回信息
        /// </summary>
        private string _msg = "";
        public string msg
        {
            get
            {
                return _msg;
            }
            set
            {
                _msg = value;
            }
        }
        /// <summary>
        /// The result code is at tag 0, the session id at 1 and the message text at 2.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
            _os.Write(lSessionId, 1);
            _os.Write(msg, 2, false);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each read falls back to the current value: 0, 0L and "" on a fresh instance.
            iCode = _is.Read(iCode, 0, false);
            lSessionId = _is.Read(lSessionId, 1, false);
            msg = _is.Read(msg, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCode, "iCode");
            _ds.Display(lSessionId, "lSessionId");
            _ds.Display(msg, "msg");
        }
    }

    /// <summary>
    /// 开启/关闭后台双击返回开关
    /// </summary>
    public sealed class EnableFunction : Wup.Jce.JceStruct
    {
        /// <summary>
        ///是否开启开关
        ///true=开启双击返回
        ///false=关闭双击返回
        /// </summary>
        private bool _bEnale = true;
        /// <summary>
        /// The backing field starts as true, so a message that omits tag 0 decodes as switched on
        /// rather than off.
        /// </summary>
        public bool bEnale
        {
            get
            {
                return _bEnale;
            }
            set
            {
                _bEnale = value;
            }
        }
        /// <summary>
        /// The single bool goes out under tag 0.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bEnale, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            bEnale = _is.Read(bEnale, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(bEnale, "bEnale");
        }
    }

    /// <summary>
    /// 主播管理台收到关播的结果
    /// </summary>
    public sealed class TakeOverResult : Wup.Jce.JceStruct
    {
        /// <summary>
        ///返回码
        /// </summary>
        private int _iCode = 0;
        /// <summary>
        /// iCode is written under tag 0 and defaults to 0.
        /// </summary>
        public int iCode
        {
            get
            {
                return _iCode;
            }
            set
            {
                _iCode = value;
            }
        }

        /// <summary>
        ///UI结构
        /// </summary>
        public List<byte> vTakeOverRsp { get; set; }

        /// <summary>
        ///是否显示视频
        /// </summary>
        private bool _bHasVideo = true;
        /// <summary>
        /// Like the other bHasVideo fields in this file, it defaults to true.
        /// </summary>
        public bool bHasVideo
        {
            get
            {
                return _bHasVideo;
            }
            set
            {
                _bHasVideo = value;
            }
        }
        /// <summary>
        /// vTakeOverRsp carries its payload as a raw byte list under tag 1, so the receiver decodes
        /// its contents separately. It is null until set.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
            _os.Write(vTakeOverRsp, 1);
            _os.Write(bHasVideo, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
            // The byte list falls back to its current reference, which may be null, when tag 1 is
            // absent.
            vTakeOverRsp = (List<byte>)_is.Read<List<byte>>(vTakeOverRsp, 1, false);
            bHasVideo = _is.Read(bHasVideo, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCode, "iCode");
            _ds.Display<byte>(vTakeOverRsp, "vTakeOverRsp");
            _ds.Display(bHasVideo, "bHasVideo");
        }
    }

    /// <summary>
    /// 直播间参数透传
    /// </summary>
    public sealed class TransToLive : Wup.Jce.JceStruct
    {
        /// <summary>
        ///标示符
        ///-1=房间保活时间，value=单位毫秒
        ///-2=游戏录制参数 value=3535
        ///-3=游戏画质参数 value=0-250（默认值15） 说明：
        ///0=画质最高
        ///250=画质最低端
        ///-4=游戏声音大小 value=0-100(默认值50)
        ///0=启用声音，最小
        ///100=启用声音，最大
        ///-5=设置直播间内手机直播状态tips
        ///0=播
        ///1=停止播
        ///2=返回主页
        ///-6=耳返状态，value=插上为1，拔掉为0
        ///-7=上传直播间标题4-10个字，支持中英文，不支持表情
        ///7=直播间标题len > 6
        ///6= 4<= len <= 7
        ///4=len < 4
        ///-8=直播间公告
        ///-9=直播间设置状态
        ///1= 开始联播
        ///2= 暂停联播
        ///3= 停止联播
        ///-10=锁主体按钮 value, int
        ///1=锁直播间
        ///0=解锁直播间
        ///-11=开启/关闭后台双击返回功能，value 为boo,value,"true"，为打开，"false",为关闭
        ///-12=用户上传背景id
        ///-16=直播间状态
        ///1=进入直播间
        ///0=退出直播间
        ///-17，获取闪屏开关 1=开 0=关 不传默认开启
        ///-18=发送表情
        ///-19=表情播放结果:1=完成,0=失败
        ///-20=批量删除兜底直播间表情
        ///--check  开关字段
        ///-22=高光时刻见底色文字漏出
        ///-23=media透传
        ///7=大会议
        ///--valuse
        ///value = http://www.baidu.com; imagepath = D:/zuobiao.png
        /// </summary>
        private string _context = "";
        /// <summary>
        /// Selectors and their arguments are both strings. Numeric settings, such as a quality
        /// level or a volume in the listed ranges, must be formatted as text by the sender and
        /// parsed by the receiver.
        /// </summary>
        public string context
        {
            get
            {
                return _context;
            }
            set
            {
                _context = value;
            }
        }

        /// <summary>
        ///值
        /// </summary>
        private string _value = "";
        /// <summary>
        /// value is "" by default. An operation whose argument is missing receives an empty string
        /// rather than null.
        /// </summary>
        public string value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        ///参数
        /// </summary>
        public List<byte> param { get; set; }
        /// <summary>
        /// context is written at tag 0, value at 1 and the param byte list at 2. param carries any
        /// binary argument that value cannot hold as text.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(context, 0, false);
            _os.Write(value, 1, false);
            _os.Write(param, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Fields whose tags are absent keep their current values: "" for the strings and null
            // for a param that was never set.
            context = _is.Read(context, 0, false);
            value = _is.Read(value, 1, false);
            param = (List<byte>)_is.Read<List<byte>>(param, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(context, "context");
            _ds.Display(value, "value");
            _ds.Display<byte>(param, "param");
        }
    }

    /// <summary>
    /// 音量值
    /// </summary>
    public sealed class VolumeValue : Wup.Jce.JceStruct
    {
        /// <summary>
        ///音量值最大值100
        /// </summary>
        private int _iVolume = 0;
        /// <summary>
        /// The setter stores any int as given, and no range check is applied in this class.
        /// </summary>
        public int iVolume
        {
            get
            {
                return _iVolume;
            }
            set
            {
                _iVolume = value;
            }
        }
        /// <summary>
        /// The volume is written under tag 0.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iVolume, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            iVolume = _is.Read(iVolume, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iVolume, "iVolume");
        }
    }

    /// <summary>
    /// 用户麦克风音量
    /// </summary>
    public sealed class UserSoundValue : Wup.Jce.JceStruct
    {
        /// <summary>
        ///uid集合
        /// </summary>
        public List<long> vUid { get; set; }

        /// <summary>
        ///音量0-100
        /// </summary>
        public List<long> vVolume { get; set; }
        /// <summary>
        /// vUid goes out under tag 0 and vVolume under tag 1, as two separate lists. Nothing here
        /// pairs the lists or checks that their lengths match, so any pairing by position is left
        /// to the code that fills them.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)vUid, 0);
            _os.Write((object)vVolume, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Both lists fall back to their current references, which are null on a fresh
            // instance, when their tags are missing.
            vUid = (List<long>)_is.Read<List<long>>(vUid, 0, false);
            vVolume = (List<long>)_is.Read<List<long>>(vVolume, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<long>(vUid, "vUid");
            _ds.Display<long>(vVolume, "vVolume");
        }
    }

    /// <summary>
    /// 用户视频流名字
    /// </summary>
    public sealed class UserStreamName : Wup.Jce.JceStruct
    {
        /// <summary>
        ///视频流名字
        /// </summary>
        private string _sName = "";
        /// <summary>
        /// sName starts as "" and is the only field, under tag 0.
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
        /// The single string is written under tag 0, and ReadFrom reads the same tag back.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sName, 0, false);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            sName = _is.Read(sName, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sName, "sName");
        }
    }

    /// <summary>
    /// 视频窗口信息
    /// </summary>
    public sealed class VideoWidget : Wup.Jce.JceStruct
    {
        /// <summary>
        ///是否显示视频
        /// </summary>
        private bool _bHasVideo = true;
        /// <summary>
        /// The flag defaults to true, so a widget decoded without tag 0 counts as showing video.
        /// </summary>
        public bool bHasVideo
        {
            get
            {
                return _bHasVideo;
            }
            set
            {
                _bHasVideo = value;
            }
        }

        /// <summary>
        ///x
        /// </summary>
        private int _x = 0;
        /// <summary>
        /// x and y default to 0 and are written as ints under tags 1 and 2.
        /// </summary>
        public int x
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;
            }
        }

        /// <summary>
        ///y
        /// </summary>
        private int _y = 0;
        public int y
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
            }
        }

        /// <summary>
        ///宽度
        /// </summary>
        private int _with = 0;
        /// <summary>
        /// with is written under tag 3, between y and height.
        /// </summary>
        public int with
        {
            get
            {
                return _with;
            }
            set
            {
                _with = value;
            }
        }

        /// <summary>
        ///高度
        /// </summary>
        private int _height = 0;
        public int height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }

        /// <summary>
        ///渲染句柄
        /// </summary>
        private int _hWnd = 0;
        /// <summary>
        /// The render handle is held as a 32-bit int and goes on the wire as an int under tag 5.
        /// </summary>
        public int hWnd
        {
            get
            {
                return _hWnd;
            }
            set
            {
                _hWnd = value;
            }
        }

        /// <summary>
        ///消息编号
        /// </summary>
        private int _iMessage = 0;
        /// <summary>
        /// iMessage is the last field and is written under tag 6.
        /// </summary>
        public int iMessage
        {
            get
            {
                return _iMessage;
            }
            set
            {
                _iMessage = value;
            }
        }
        /// <summary>
        /// Tags 0 to 6 follow declaration order: bHasVideo, x, y, with, height, hWnd, iMessage.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bHasVideo, 0);
            _os.Write(x, 1);
            _os.Write(y, 2);
            _os.Write(with, 3);
            _os.Write(height, 4);
            _os.Write(hWnd, 5);
            _os.Write(iMessage, 6);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each field keeps its current value when its tag is absent, so a partial stream
            // updates only the fields it contains.
            bHasVideo = _is.Read(bHasVideo, 0, false);
            x = _is.Read(x, 1, false);
            y = _is.Read(y, 2, false);
            with = _is.Read(with, 3, false);
            height = _is.Read(height, 4, false);
            hWnd = _is.Read(hWnd, 5, false);
            iMessage = _is.Read(iMessage, 6, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(bHasVideo, "bHasVideo");
            _ds.Display(x, "x");
            _ds.Display(y, "y");
            _ds.Display(with, "with");
            _ds.Display(height, "height");
            _ds.Display(hWnd, "hWnd");
            _ds.Display(iMessage, "iMessage");
        }
    }
}
