/*
 * A Jce struct naming a channel by lTid and lSid. WriteTo and ReadFrom encode them under tags 0
 * and 1, so both sides must keep those tags paired, and Display prints each under its name.
 */
using Wup.Jce;
using System.Text;

namespace Zenterix.MessageBus.CmdPage
{
    /// <summary>
    /// GoChannel
    /// </summary>
    public sealed class GoChannel : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lTid, 0);
            _os.Write(this.lSid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Passing false marks each tag optional, so a missing tag leaves the current value,
            // zero by default.
            this.lTid = _is.Read(this.lTid, 0, false);
            this.lSid = _is.Read(this.lSid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lTid, "lTid");
            _ds.Display(this.lSid, "lSid");
        }


        private long _lTid = 0;

        public long lTid
        {
            get
            {
                return _lTid;
            }
            set
            {
                this._lTid = value;
            }
        }

        private long _lSid = 0;

        public long lSid
        {
            get
            {
                return _lSid;
            }
            set
            {
                this._lSid = value;
            }
        }
    }
}
