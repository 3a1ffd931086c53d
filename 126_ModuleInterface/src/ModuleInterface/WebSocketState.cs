/*
 * Wraps one integer, state, as a Jce struct stored under tag 0; the class itself gives no meaning
 * to particular values.
 */
using Wup.Jce;

namespace ModuleInterface
{
    public sealed class WebSocketState : JceStruct
    {
        private int _state;

        public int state
        {
            get
            {
                return this._state;
            }
            set
            {
                this._state = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.state, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The current value and the not-required flag false are passed with tag 0, the same
            // tag that WriteTo uses.
            this.state = _is.Read(this.state, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.state, "state");
        }
    }
}
