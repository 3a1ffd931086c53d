/*
 * Defines three small messages. JiaoyouRoomPkState and RoomPkState each carry one integer state
 * under tag 0, and OpenAppletWindow carries an applet id and type as ints plus a 64-bit signing
 * channel under tags 0 to 2. In every type, WriteTo, ReadFrom and Display walk the fields in the
 * same tag order, and ReadFrom keeps a field's current value when its tag is missing.
 */
using System.Text;
using Wup.Jce;
namespace ModuleInterface
{
    /// <summary>
    /// 易聊通知用户状态
    /// </summary>
    public sealed  class JiaoyouRoomPkState : Wup.Jce.JceStruct
    {
        	        ///<summary>
        ///状态
        ///-1=对方不在线
        ///2=对方在其它页面不能打开通知 已废除
        ///3=对方在avchat忙
        ///4=对方有事交流中
        ///5=有短视频或文件正在播放
        ///6=对方直播中
        ///7=对方不在易聊
        /// </summary>
        private int _iState = 0;
        /// <summary>
        /// The backing field starts at 0, which is none of the listed state codes. On a received
        /// object, 0 can therefore also mean that tag 0 was absent from the stream.
        /// </summary>
        public int iState
        {
            get 
            {
                return  _iState;
            }
            set
            {
                 _iState = value;
            }
        }
        /// <summary>
        /// The only field is the state, written under tag 0.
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

    /// <summary>
    /// 拉起小程序
    /// </summary>
    public sealed  class OpenAppletWindow : Wup.Jce.JceStruct
    {
        	        ///<summary>
        ///小程序ID
        /// </summary>
        private int _iGameId = 0;
        /// <summary>
        /// iGameId and iGameType both default to 0 and are carried as int.
        /// </summary>
        public int iGameId
        {
            get 
            {
                return  _iGameId;
            }
            set
            {
                 _iGameId = value;
            }
        }
        	        /// <summary>
        ///小程序类型
        /// </summary>
        private int _iGameType = 0;
        public int iGameType
        {
            get 
            {
                return  _iGameType;
            }
            set
            {
                 _iGameType = value;
            }
        }
        	        /// <summary>
        ///签名唯一ID
        /// </summary>
        private long _lSignChannel = 0L;
        public long lSignChannel
        {
            get 
            {
                return  _lSignChannel;
            }
            set
            {
                 _lSignChannel = value;
            }
        }
        /// <summary>
        /// lSignChannel is a long, so tag 2 carries a 64-bit integer while tags 0 and 1 carry ints.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iGameId, 0);
            _os.Write(iGameType, 1);
            _os.Write(lSignChannel, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
           // Each read passes the current value as the fallback, so a stream that omits tag 2
           // leaves lSignChannel at 0 on a fresh instance.
           iGameId = _is.Read(iGameId, 0, false);
           iGameType = _is.Read(iGameType, 1, false);
           lSignChannel = _is.Read(lSignChannel, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iGameId, "iGameId");
            _ds.Display(iGameType, "iGameType");
            _ds.Display(lSignChannel, "lSignChannel");
        }
    }

    /// <summary>
    /// 房间PK状态结构体
    /// </summary>
    public sealed  class RoomPkState : Wup.Jce.JceStruct
    {
        	        ///<summary>
        ///状态
        ///-1=非法参数
        ///2=对方收到邀请
        ///3=对方在avchat忙
        ///4=对方有事交流中
        ///5=有短视频或文件正在播放
        ///6=对方直播中
        ///7=对方不在易聊
        /// </summary>
        private int _iState = 0;
        /// <summary>
        /// The wire shape is identical to JiaoyouRoomPkState, but codes -1 and 2 mean different
        /// things in the two lists. A value cannot be moved between the two types without
        /// remapping.
        /// </summary>
        public int iState
        {
            get 
            {
                return  _iState;
            }
            set
            {
                 _iState = value;
            }
        }
        /// <summary>
        /// The state is written under tag 0, and ReadFrom reads the same tag with 0 as the
        /// fallback.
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
