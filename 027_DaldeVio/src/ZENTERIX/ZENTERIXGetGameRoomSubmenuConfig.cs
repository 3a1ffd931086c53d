/*
 * Defines the JCE request and response for fetching game room submenu entry configurations. The
 * request wraps a UserId at tag 0, and the response holds a list of GameRoomSubmenuConfig at tag
 * 0. Each config carries an entry type, a jump type, an icon URL and a jump URL at tags 0 to 3.
 * Every struct serializes with WriteTo and parses with ReadFrom using the same tags, all optional
 * on read. Display writes a readable dump through JceDisplayer.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 活动入口配置
    /// </summary>
    public sealed class GameRoomSubmenuConfig : JceStruct
    {
        /// <summary>
        /// 活动入口类型
        /// </summary>
        public int iEntryType
        {
            get { return _iEntryType; }
            set { _iEntryType = value; }
        }

        /// <summary>
        /// 跳转类型
        /// </summary>
        public int iJumpType
        {
            get { return _iJumpType; }
            set { _iJumpType = value; }
        }

        /// <summary>
        /// 入口的Icon URL
        /// </summary>
        public string sIconUrl
        {
            get { return _sIconUrl; }
            set { _sIconUrl = value; }
        }

        /// <summary>
        /// 跳转的URL
        /// </summary>
        public string sJumpUrl
        {
            get { return _sJumpUrl; }
            set { _sJumpUrl = value; }
        }

        /// <summary>
        /// Writes the four fields in tag order 0 to 3; ReadFrom must use identical tag numbers for
        /// a round trip to restore them.
        /// </summary>
        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(iEntryType, 0);
            _os.Write(iJumpType, 1);
            _os.Write(sIconUrl, 2, true);
            _os.Write(sJumpUrl, 3, true);
        }

        /// <summary>
        /// Backing fields start at 0 and empty strings, which ReadFrom passes back as fallbacks
        /// when a tag is missing.
        /// </summary>
        private int _iEntryType = 0;
        private int _iJumpType = 0;
        private string _sIconUrl = "";
        private string _sJumpUrl = "";

        override public void ReadFrom(JceInputStream _is)
        {
            iEntryType = _is.Read(iEntryType, 0, false);
            iJumpType = _is.Read(iJumpType, 1, false);
            sIconUrl = _is.Read(sIconUrl, 2, false);
            sJumpUrl = _is.Read(sJumpUrl, 3, false);
        }


        /// <summary>
        /// Appends each field with its name to the supplied builder at the given indent level.
        /// </summary>
        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iEntryType, "iEntryType");
            _ds.Display(iJumpType, "iJumpType");
            _ds.Display(sIconUrl, "sIconUrl");
            _ds.Display(sJumpUrl, "sJumpUrl");
        }
    }

    /// <summary>
    /// 获取活动入口配置请求
    /// </summary>
    public sealed class GetGameRoomSubmenuConfReq : JceStruct
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public UserId tId
        {
            get;
            set;
        }

        override public void WriteTo(JceOutputStream _os)
        {
            // The cast to JceStruct selects the nested-struct overload for the user id.
            _os.Write((JceStruct)tId, 0);
        }

        override public void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
        }

        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(tId, "tId");
        }
    }

    public sealed class GetGameRoomSubmenuConfRsp : JceStruct
    {
        public List<GameRoomSubmenuConfig> vGameRoomSubmenuConfig { get; set; }

        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)vGameRoomSubmenuConfig, 0);
        }

        override public void ReadFrom(JceInputStream _is)
        {
            // The current list is passed in as the fallback, so an absent tag leaves
            // vGameRoomSubmenuConfig unchanged.
            vGameRoomSubmenuConfig = (List<GameRoomSubmenuConfig>)_is.Read<List<GameRoomSubmenuConfig>>(vGameRoomSubmenuConfig, 0, false);
        }

        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<GameRoomSubmenuConfig>(vGameRoomSubmenuConfig, "vGameRoomSubmenuConfig");
        }
    }
}
