/*
 * Describes one seat in a meeting or voice room as a Jce struct. It holds position, lock and mute
 * flags, the seated user's id, nick and avatar, several second-level timestamps, two seat-type
 * codes and a string-to-string context map. WriteTo writes the map first at tag 0, then the scalar
 * and string fields at tags 1 to 21, skipping tag 6. ReadFrom reads the same tags as optional
 * fields, and Display prints every field in write order. The three methods must stay aligned on
 * tag numbers, because the stream matches values to fields by tag, not by position.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MeetingSeat : JceStruct
    {
        /// <summary>
        /// Seat order, 1 to N with N at most 20 per the property comment. Nothing here checks the
        /// range, so any value passes through WriteTo and ReadFrom unchanged.
        /// </summary>
        private int _iPos;
        private int _iLocked;
        private long _lUid;
        private string _sNick = "";
        private string _sAvatarUrl = "";
        private int _iMute;
        /// <summary>
        /// Second-level timestamps such as iVersion, iActiveTime, iSilenceTime and iMuteTime are
        /// stored as 32-bit ints, while the seat-taking time below uses a long.
        /// </summary>
        private int _iVersion;
        private int _iCurAction;
        private int _iActiveTime;
        private int _iSilence;
        private int _iGender;
        private long _lOfferSeatTimeStamp;
        /// <summary>
        /// iSilenceTime and iMuteTime each hold an end time in seconds, with 0 meaning no ban. The
        /// seat also carries the iSilence and iMute flags, and this class does not tie the flags to
        /// these end times.
        /// </summary>
        private int _iSilenceTime;
        private int _iMuteTime;
        /// <summary>
        /// iSeatType and iSeatTypeV2 are both kept and sent. They share codes 0 and 1, but code 2
        /// means guest in the old field and VIP guest in the new one, and code 3 exists only in V2.
        /// </summary>
        private int _iSeatType;
        private int _iSeatTypeV2;
        /// <summary>
        /// The string fields default to empty strings, so they are non-null until assigned or read.
        /// </summary>
        private string _sSeatUrl = "";
        private string _sCharm = "";
        private string _sName = "";
        private string _sSourceUrl = "";

        /// <summary>
        /// 麦序，1到N，N最大为20
        /// </summary>
        public int iPos
        {
            get { return _iPos; }
            set { _iPos = value; }
        }

        /// <summary>
        /// 是否锁麦 0:不锁 1:锁
        /// </summary>
        public int iLocked
        {
            get { return _iLocked; }
            set { _iLocked = value; }
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        /// <summary>
        /// 昵称
        /// </summary>
        public string sNick
        {
            get { return _sNick; }
            set { _sNick = value; }
        }

        /// <summary>
        /// 头像url
        /// </summary>
        public string sAvatarUrl
        {
            get { return _sAvatarUrl; }
            set { _sAvatarUrl = value; }
        }

        /// <summary>
        /// 是否静音 0：正常 1：静音
        /// </summary>
        public int iMute
        {
            get { return _iMute; }
            set { _iMute = value; }
        }

        /// <summary>
        /// 麦序改变点1秒级时间戳
        /// </summary>
        public int iVersion
        {
            get { return _iVersion; }
            set { _iVersion = value; }
        }

        /// <summary>
        /// 禁言动作，参考EActionFlag，只同步禁言相关的动作（包括讲话人打开）
        /// </summary>
        public int iCurAction
        {
            get { return _iCurAction; }
            set { _iCurAction = value; }
        }

        /// <summary>
        /// 最新发言的一秒级时间戳（用于听众端定时移除非活跃发言卡片）
        /// </summary>
        public int iActiveTime
        {
            get { return _iActiveTime; }
            set { _iActiveTime = value; }
        }

        /// <summary>
        /// 聊天发言是否被禁 0：正常 1：被禁
        /// </summary>
        public int iSilence
        {
            get { return _iSilence; }
            set { _iSilence = value; }
        }

        /// <summary>
        /// 性别 0：未知 1：男 2：女
        /// </summary>
        public int iGender
        {
            get { return _iGender; }
            set { _iGender = value; }
        }

        /// <summary>
        /// 上麦时间（秒级时间戳）
        /// </summary>
        public long lOfferSeatTimeStamp
        {
            get { return _lOfferSeatTimeStamp; }
            set { _lOfferSeatTimeStamp = value; }
        }

        /// <summary>
        /// 禁言截止秒级时间戳，0 表示未被禁言
        /// </summary>
        public int iSilenceTime
        {
            get { return _iSilenceTime; }
            set { _iSilenceTime = value; }
        }

        /// <summary>
        /// 禁麦截止秒级时间戳，0 表示未被禁麦
        /// </summary>
        public int iMuteTime
        {
            get { return _iMuteTime; }
            set { _iMuteTime = value; }
        }

        /// <summary>
        /// 麦序类型，0普通，1为主持人，2为嘉宾，默认为0(iSeatType弃用-0124，为了兼容老端暂不删除)
        /// </summary>
        public int iSeatType
        {
            get { return _iSeatType; }
            set { _iSeatType = value; }
        }

        /// <summary>
        /// 麦序类型枚举新定义，0普通，1为主持人，2为VIP嘉宾，3受邀嘉宾，默认为0
        /// </summary>
        public int iSeatTypeV2
        {
            get { return _iSeatTypeV2; }
            set { _iSeatTypeV2 = value; }
        }

        /// <summary>
        /// 麦序头像标识（用于实时变更头像）
        /// </summary>
        public string sSeatUrl
        {
            get { return _sSeatUrl; }
            set { _sSeatUrl = value; }
        }

        /// <summary>
        /// 个人魅力值
        /// </summary>
        public string sCharm
        {
            get { return _sCharm; }
            set { _sCharm = value; }
        }

        /// <summary>
        /// 增加SIS 言聊魅力值名称
        /// </summary>
        public string sName
        {
            get { return _sName; }
            set { _sName = value; }
        }

        /// <summary>
        /// 有料值Url
        /// </summary>
        public string sSourceUrl
        {
            get { return _sSourceUrl; }
            set { _sSourceUrl = value; }
        }

        /// <summary>
        /// 声音校验查询字段
        /// </summary>
        public Dictionary<string, string> mpContext { get; set; }

        /// <summary>
        /// The context map goes first at tag 0; the cast to IDictionary selects the map overload of
        /// Write.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((IDictionary) mpContext, 0);
            _os.Write(iPos, 1);
            _os.Write(iLocked, 2);
            _os.Write(lUid, 3);
            _os.Write(sNick, 4, false);
            _os.Write(sAvatarUrl, 5, false);
            // Tag 6 is not used, so iMute sits at tag 7. New fields need unused tag numbers agreed
            // with the peer, and existing fields must keep theirs.
            _os.Write(iMute, 7);
            _os.Write(iVersion, 8);
            _os.Write(iCurAction, 9);
            _os.Write(iActiveTime, 10);
            _os.Write(iSilence, 11);
            _os.Write(iGender, 12);
            _os.Write(lOfferSeatTimeStamp, 13);
            _os.Write(iSilenceTime, 14);
            _os.Write(iMuteTime, 15);
            _os.Write(iSeatType, 16);
            _os.Write(iSeatTypeV2, 17);
            _os.Write(sSeatUrl, 18, false);
            _os.Write(sCharm, 19, false);
            _os.Write(sName, 20, false);
            _os.Write(sSourceUrl, 21, false);
        }

        /// <summary>
        /// Every field is read as optional, with its current value as the default. A missing tag
        /// leaves the property as it was; for instance, iPos stays 0 on a new seat.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // The current mpContext is passed in, and the returned object is cast back to
            // Dictionary<string, string>.
            mpContext = (Dictionary<string, string>) _is.Read(mpContext, 0, false);
            iPos = _is.Read(iPos, 1, false);
            iLocked = _is.Read(iLocked, 2, false);
            lUid = _is.Read(lUid, 3, false);
            sNick = _is.Read(sNick, 4, false);
            sAvatarUrl = _is.Read(sAvatarUrl, 5, false);
            iMute = _is.Read(iMute, 7, false);
            iVersion = _is.Read(iVersion, 8, false);
            iCurAction = _is.Read(iCurAction, 9, false);
            iActiveTime = _is.Read(iActiveTime, 10, false);
            iSilence = _is.Read(iSilence, 11, false);
            iGender = _is.Read(iGender, 12, false);
            lOfferSeatTimeStamp = _is.Read(lOfferSeatTimeStamp, 13, false);
            iSilenceTime = _is.Read(iSilenceTime, 14, false);
            iMuteTime = _is.Read(iMuteTime, 15, false);
            iSeatType = _is.Read(iSeatType, 16, false);
            iSeatTypeV2 = _is.Read(iSeatTypeV2, 17, false);
            sSeatUrl = _is.Read(sSeatUrl, 18, false);
            sCharm = _is.Read(sCharm, 19, false);
            sName = _is.Read(sName, 20, false);
            sSourceUrl = _is.Read(sSourceUrl, 21, false);
        }

        /// <summary>
        /// Prints each field with its name, at the given nesting level, in the same order WriteTo
        /// sends them, starting with mpContext.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(mpContext, "mpContext");
            _ds.Display(iPos, "iPos");
            _ds.Display(iLocked, "iLocked");
            _ds.Display(lUid, "lUid");
            _ds.Display(sNick, "sNick");
            _ds.Display(sAvatarUrl, "sAvatarUrl");
            _ds.Display(iMute, "iMute");
            _ds.Display(iVersion, "iVersion");
            _ds.Display(iCurAction, "iCurAction");
            _ds.Display(iActiveTime, "iActiveTime");
            _ds.Display(iSilence, "iSilence");
            _ds.Display(iGender, "iGender");
            _ds.Display(lOfferSeatTimeStamp, "lOfferSeatTimeStamp");
            _ds.Display(iSilenceTime, "iSilenceTime");
            _ds.Display(iMuteTime, "iMuteTime");
            _ds.Display(iSeatType, "iSeatType");
            _ds.Display(iSeatTypeV2, "iSeatTypeV2");
            _ds.Display(sSeatUrl, "sSeatUrl");
            _ds.Display(sCharm, "sCharm");
            _ds.Display(sName, "sName");
            _ds.Display(sSourceUrl, "sSourceUrl");
        }
    }
}
