/*
 * Wraps one int state for the Jce encoding, written and read under tag 0 and printed by name. A
 * new instance keeps 0 if ReadFrom finds no tag 0.
 */
using System.Text;
using Wup.Jce;

namespace ModulePlayerInterface
{
    public sealed class PlayerInitState : JceStruct
    {
        private int _iState;

        public int iState
        {
            get
            {
                return this._iState;
            }
            set
            {
                this._iState = value;
            }
        }

        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iState, 0);
        }

        override public void ReadFrom(JceInputStream _is)
        {
            this.iState = _is.Read(this.iState, 0, false);
        }

        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iState, "iState");
        }
    }
}
