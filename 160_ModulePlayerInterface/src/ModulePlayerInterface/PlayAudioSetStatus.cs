/*
 * Pairs an integer status with a byte list as a Jce struct. WriteTo puts status at tag 0 and param
 * at tag 1, and ReadFrom expects the same tags. A message written on one side therefore decodes
 * field for field on the other.
 */
#pragma warning disable 1591

namespace ModulePlayerInterface
{
    using global::System;
    using global::System.Text;
    using global::System.Collections.Generic;
    using global::Wup.Jce;

    public sealed class PlayAudioSetStatus : JceStruct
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
            // The existing list is passed in and serves as the fallback if tag 1 is absent.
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
