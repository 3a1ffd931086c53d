/*
 * Sealed Jce struct with one int, state, at tag 0. Besides read and write it overrides Display, so
 * JceDisplayer prints it under the name state.
 */
using System.Text;
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    public sealed class StopLive : JceStruct
    {
        private int _state;

        public int state
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(state, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Read as optional, so a missing tag leaves state unchanged.
            state = _is.Read(state, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _Ds = new JceDisplayer(_os, _level);
            _Ds.Display(this.state, "state");       
        }
    }
}
