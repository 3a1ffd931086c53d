/*
 * Carries a connection state integer under JCE tag 0, written and read with the same tag; a
 * missing tag on read keeps the current value.
 */
using Wup.Jce;

namespace AnchorLocalTaf {
    public class WebSocketState : JceStruct {
        /// <summary>
        /// 连接状态（0：正常，1：掉线）
        /// </summary>
        public int state { get; set; }
        public override void ReadFrom(JceInputStream _is) {
            this.state = _is.Read(state, 0, false);
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(state, 0);
        }
    }
}
