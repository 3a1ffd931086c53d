/*
 * Serializes an integer status together with a byte list as a Jce struct, status at tag 0 and
 * param at tag 1. ReadFrom reverses WriteTo tag for tag, and Display writes both values into the
 * given builder at the given level.
 */
#pragma warning disable 1591

namespace ModulePlayerInterface
{
    using global::System;
    using global::System.Text;
    using global::System.Collections.Generic;
    using global::Wup.Jce;

    public sealed class PlayerStatus : JceStruct
    {
        public int status { get; set; }

        public List<byte> param { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.status, 0);
            _os.Write(this.param, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.status = _is.Read(this.status, 0, false);
            // The read is optional, so when tag 1 is missing the current param is kept.
            this.param = (List<byte>)_is.Read((List<byte>)this.param, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.status, "status");
            _ds.Display<byte>(this.param, "param");
        }
    }
}
#pragma warning restore 1591
