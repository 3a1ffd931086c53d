/*
 * Carries a list of 64-bit ids as a Jce struct under tag 0. WriteTo writes the list, ReadFrom
 * reads it back and Display prints it.
 */
#pragma warning disable 1591

namespace ModulePlayerInterface
{
    using global::System;
    using global::System.Text;
    using global::System.Collections.Generic;
    using global::Wup.Jce;

    public sealed class StopZenterixAudio : JceStruct
    {
        public List<long> lUids { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // The cast to object binds the call to the Write overload that takes object.
            _os.Write((object)this.lUids, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUids = (List<long>)_is.Read((List<long>)this.lUids, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<long>(this.lUids, "lUids");
        }
    }
}
#pragma warning restore 1591
