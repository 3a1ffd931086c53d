/*
 * Declares two JCE messages. ShowVocoEntry toggles an entry and names its tabs. StartArgs bundles
 * the arguments for opening VOCO: a named pipe name, room and user ids, two tokens with a token
 * type, and two identity strings. Each field is an optional tag numbered in declaration order, and
 * WriteTo emits the tags in the order ReadFrom reads them.
 */
using Wup.Jce;

namespace VelreNex.Voco
{
    public class ShowVocoEntry : JceStruct
    {
        /// <summary>
        /// 是否展示
        /// </summary>
        public bool bShow { get; set; }

        /// <summary>
        /// 观众侧页签名字,不穿默认值VOCO精彩观点
        /// </summary>
        public string AudienceTabName { get; set; }

        /// <summary>
        /// 主播侧页签名字，不穿默认值VOCO精彩观点
        /// </summary>
        public string AnchorTabName { get; set; }

        /// <summary>
        /// 普通主播直播间浮层按钮名字
        /// </summary>
        public string LiveRoomTabName { get; set; }

        /// <summary>
        /// VOCO 直播间显示入口 直播间开关打开且该入口也需要打开
        /// </summary>
        public bool bLiveRoomShow { get; set; }

        #region JceStruct
        /// <summary>
        /// The three tab names have no initializer, so they stay null when their tags are missing;
        /// this struct does not apply the fallback text mentioned in their comments.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            bShow = _is.Read(bShow, 0, false);
            AudienceTabName = _is.Read(AudienceTabName, 1, false);
            AnchorTabName = _is.Read(AnchorTabName, 2, false);
            LiveRoomTabName = _is.Read(LiveRoomTabName, 3, false);
            // bLiveRoomShow is kept separately from bShow; the struct only carries both flags and
            // does not combine them.
            bLiveRoomShow = _is.Read(bLiveRoomShow, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bShow, 0);
            _os.Write(AudienceTabName, 1);
            _os.Write(AnchorTabName, 2);
            _os.Write(LiveRoomTabName, 3);
            _os.Write(bLiveRoomShow, 4);
        }
        #endregion
    }

    /// <summary>
    /// 打开VOCO参数
    /// </summary>
    public class StartArgs : JceStruct
    {
        /// <summary>
        /// 命名管道名称
        /// </summary>
        public string sPipeName { get; set; } = "";

        /// <summary>
        /// 房间ID
        /// </summary>
        public long lRoomId { get; set; }

        /// <summary>
        /// uid
        /// </summary>
        public long lUid { get; set; }

        /// <summary>
        /// token
        /// </summary>
        public string sToken { get; set; } = "";

        /// <summary>
        /// token类型
        /// </summary>
        public int iTokenType { get; set; }

        /// <summary>
        /// once token
        /// </summary>
        public string sOnceToken { get; set; } = "";

        /// <summary>
        /// YYmid
        /// </summary>
        public string sMid { get; set; } = "";

        /// <summary>
        /// YY唯一标识
        /// </summary>
        public string sCha { get; set; } = "";

        #region JceStruct
        /// <summary>
        /// New StartArgs instances start with empty strings and zero ids, so any tag missing from
        /// the stream leaves that field empty or 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sPipeName = _is.Read(sPipeName, 0, false);
            lRoomId = _is.Read(lRoomId, 1, false);
            lUid = _is.Read(lUid, 2, false);
            sToken = _is.Read(sToken, 3, false);
            // iTokenType is sent next to sToken as a plain int; nothing here checks it against the
            // token.
            iTokenType = _is.Read(iTokenType, 4, false);
            sOnceToken = _is.Read(sOnceToken, 5, false);
            sMid = _is.Read(sMid, 6, false);
            sCha = _is.Read(sCha, 7, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sPipeName, 0);
            _os.Write(lRoomId, 1);
            _os.Write(lUid, 2);
            _os.Write(sToken, 3);
            _os.Write(iTokenType, 4);
            _os.Write(sOnceToken, 5);
            _os.Write(sMid, 6);
            _os.Write(sCha, 7);
        }
        #endregion
    }
}
