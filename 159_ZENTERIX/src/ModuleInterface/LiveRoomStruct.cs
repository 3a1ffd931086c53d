/*
 * Defines live-room messages. There is a gift-history request carrying a send status, a take-over
 * stream record (JiaoYouStreamInfo) collected into a list by JiaoYouStreamNotice, the room title,
 * announcement and state, and a state for an applet-list request. JiaoYouStreamNotice nests
 * JiaoYouStreamInfo inside its list, so each element travels with its own tag layout: uid at 0,
 * nick at 1, stream at 2. Every ReadFrom falls back to a field's current value when its tag is
 * missing.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ModuleInterface
{
    /// <summary>
    /// 礼物道具历史记录
    /// </summary>
    public sealed class GiftHistoryReq : Wup.Jce.JceStruct
    {
        /// <summary>
        ///发送状态
        ///枚举:EGiftSendType
        /// </summary>
        private int _iRet = 0;
        public int iRet
        {
            get
            {
                return _iRet;
            }
            set
            {
                _iRet = value;
            }
        }
        /// <summary>
        /// This is a single-field message, with iRet under tag 0.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iRet, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            iRet = _is.Read(iRet, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iRet, "iRet");
        }
    }

    /// <summary>
    /// 出台处理
    /// </summary>
    public sealed class JiaoYouStreamInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        ///接手的主播id
        /// </summary>
        private long _lUid = 0L;
        /// <summary>
        /// lUid is a long and defaults to 0.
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
        ///接手的主播昵称
        /// </summary>
        private string _sNick = "";
        public string sNick
        {
            get
            {
                return _sNick;
            }
            set
            {
                _sNick = value;
            }
        }

        /// <summary>
        ///接手的旁观开iFlv-128-stream
        /// </summary>
        private string _sStream = "";
        public string sStream
        {
            get
            {
                return _sStream;
            }
            set
            {
                _sStream = value;
            }
        }
        /// <summary>
        /// The uid is written at tag 0, the nickname at 1 and the stream name at 2.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNick, 1, false);
            _os.Write(sStream, 2, false);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // These tags also apply when the record is read as an element of
            // JiaoYouStreamNotice.vStream.
            lUid = _is.Read(lUid, 0, false);
            sNick = _is.Read(sNick, 1, false);
            sStream = _is.Read(sStream, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(sNick, "sNick");
            _ds.Display(sStream, "sStream");
        }
    }

    /// <summary>
    /// JiaoYouStreamNotice wraps a list of JiaoYouStreamInfo entries under tag 0. vStream has no
    /// initializer and is null until assigned or read.
    /// </summary>
    public sealed class JiaoYouStreamNotice : Wup.Jce.JceStruct
    {
        /// <summary>
        ///接手直播的主播信息
        /// </summary>
        public List<ModuleInterface.JiaoYouStreamInfo> vStream { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            // The (object) cast makes the call bind to the object-typed Write overload for the
            // list.
            _os.Write((object)vStream, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The existing list, possibly null, is the fallback when tag 0 is absent, and the
            // result is cast back to the concrete list type.
            vStream = (List<ModuleInterface.JiaoYouStreamInfo>)_is.Read<List<ModuleInterface.JiaoYouStreamInfo>>(vStream, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<ModuleInterface.JiaoYouStreamInfo>(vStream, "vStream");
        }
    }

    /// <summary>
    /// 直播间参数
    /// </summary>
    public sealed class LiveRoomParam : Wup.Jce.JceStruct
    {
        /// <summary>
        ///直播间标题
        /// </summary>
        private string _tittle = "";
        /// <summary>
        /// tittle starts as "" and is written under tag 0.
        /// </summary>
        public string tittle
        {
            get
            {
                return _tittle;
            }
            set
            {
                _tittle = value;
            }
        }

        /// <summary>
        ///直播间公告
        /// </summary>
        private string _liveAnnoucement = "";
        public string liveAnnoucement
        {
            get
            {
                return _liveAnnoucement;
            }
            set
            {
                _liveAnnoucement = value;
            }
        }

        /// <summary>
        ///直播间状态
        ///-1=非法参数
        /// </summary>
        private int _iState = 0;
        /// <summary>
        /// iState defaults to 0, which is not the listed -1 code. 0 therefore also appears when tag
        /// 2 was missing.
        /// </summary>
        public int iState
        {
            get
            {
                return _iState;
            }
            set
            {
                _iState = value;
            }
        }
        /// <summary>
        /// Both strings go at tags 0 and 1, and the state goes at tag 2.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tittle, 0, false);
            _os.Write(liveAnnoucement, 1, false);
            _os.Write(iState, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            tittle = _is.Read(tittle, 0, false);
            liveAnnoucement = _is.Read(liveAnnoucement, 1, false);
            iState = _is.Read(iState, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tittle, "tittle");
            _ds.Display(liveAnnoucement, "liveAnnoucement");
            _ds.Display(iState, "iState");
        }
    }

    /// <summary>
    /// 获取小程序列表透传请求结构体
    /// </summary>
    public sealed class OnTvGameActionReq : Wup.Jce.JceStruct
    {
        /// <summary>
        ///-1=暂停游戏
        ///0=小程序列表
        /// </summary>
        private int _iState = 0;
        /// <summary>
        /// iState defaults to 0, the code listed for the applet list. A request read without tag 0
        /// therefore behaves like a list request.
        /// </summary>
        public int iState
        {
            get
            {
                return _iState;
            }
            set
            {
                _iState = value;
            }
        }
        /// <summary>
        /// The single state is written under tag 0.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iState, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            iState = _is.Read(iState, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iState, "iState");
        }
    }
}
