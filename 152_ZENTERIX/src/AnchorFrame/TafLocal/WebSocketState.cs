/*
 * Jce struct holding one int, state, at tag 0, read as optional and written without error
 * handling.
 */
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    public class WebSocketState : JceStruct
    {
        public int state { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.state = _is.Read(this.state, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.state, 0);
        }
    }
}
