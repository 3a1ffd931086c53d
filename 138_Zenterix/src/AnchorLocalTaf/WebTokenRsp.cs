/*
 * Moves a websocket token and two integers through a JCE stream: iTokenType at tag 0, sWebToken at
 * tag 1 and iType at tag 2.
 */
using Wup.Jce;

namespace AnchorLocalTaf {
    /// <summary>
    /// websocket token
    /// </summary>
    public class WebTokenRsp : JceStruct {
        /// <summary>
        /// tokenType
        /// </summary>
        public int iTokenType { get; set; }
        /// <summary>
        /// websocket token
        /// </summary>
        public string sWebToken { get; set; }

       /// <summary>
       /// token类型， 0为云游戏/yyscroll，1为直播PC端，2为直播手Q。
       /// </summary>
        public int iType { get; set; }

        public override void ReadFrom(JceInputStream _is) {
            iTokenType = _is.Read(iTokenType, 0, false);
            sWebToken = _is.Read(sWebToken, 1, false);
            // iType has the highest tag, so a stream without tag 2 still fills the first two
            // fields and leaves iType at its current value, which is 0 on a new object.
            iType = _is.Read(iType, 2, false);
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(iTokenType, 0);
            _os.Write(sWebToken, 1);
            _os.Write(iType,2);
        }

    }
}
