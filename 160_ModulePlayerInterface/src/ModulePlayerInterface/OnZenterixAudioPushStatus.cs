/*
 * Carries one integer status as a Jce struct. WriteTo encodes it under tag 0, ReadFrom decodes the
 * same tag, and Display prints it for logs.
 */
#pragma warning disable 1591

namespace ModulePlayerInterface
{
    using global::System;
    using global::System.Text;
    using global::System.Collections.Generic;
    using global::Wup.Jce;

    public sealed class OnZenterixAudioPushStatus : JceStruct
    {
        public int status { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.status, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The read is not required, so the current value stays in place when tag 0 is absent.
            this.status = _is.Read(this.status, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.status, "status");
        }
    }
}
#pragma warning restore 1591
