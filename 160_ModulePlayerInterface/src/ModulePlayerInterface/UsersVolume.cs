/*
 * Wraps a list of UserStreamVolume entries as a Jce struct under tag 0. WriteTo emits the list,
 * ReadFrom restores it and Display lists each entry for logs.
 */
#pragma warning disable 1591

namespace ModulePlayerInterface
{
    using global::System;
    using global::System.Text;
    using global::System.Collections.Generic;
    using global::Wup.Jce;

    public sealed class UsersVolume : JceStruct
    {
        public List<UserStreamVolume> vVolumes { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // Casting to object makes the call bind to the Write overload that accepts object.
            _os.Write((object)this.vVolumes, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.vVolumes = (List<UserStreamVolume>)_is.Read((List<UserStreamVolume>)this.vVolumes, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserStreamVolume>(this.vVolumes, "vVolumes");
        }
    }
}
#pragma warning restore 1591
