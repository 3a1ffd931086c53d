/*
 * Wraps one integer, state, for a JCE stream. It is written and read under tag 0, the read is
 * optional so a missing tag keeps the current value, and Display prints it by name.
 */
using System.Text;
using Wup.Jce;

namespace AnchorLocalTaf
{
    public sealed class StopLive : JceStruct
    {
        int _state = 0;
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(state, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            state = _is.Read(state, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(state, "state");
        }
    }
}
