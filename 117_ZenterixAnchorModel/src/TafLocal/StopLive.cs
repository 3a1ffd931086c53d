/*
 * Jce structure holding one integer state at tag 0. Display writes it to a StringBuilder under the
 * label "state" through JceDisplayer.
 */
using System.Text;
using Wup.Jce;


namespace Zenterix.AnchorModel.TafLocal
{
    /// <summary>
    /// 结束直播
    /// </summary>
    public sealed class StopLive : JceStruct
    {
        public StopLive() {
        }

        private int _state = 0;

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
            // The current state is passed as the fallback, so an absent tag 0 keeps the existing
            // value, 0 on a new instance.
            this.state = _is.Read(this.state, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _out = new JceDisplayer(_os, _level);
            _out.Display(this.state, "state");
        }
    }
}
