/*
 * Holds two lists of longs, vUid and vVolume, serialized as a Jce struct under tags 0 and 1. The
 * struct itself does not tie entries of one list to entries of the other.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ModuleInterface
{
    public sealed class UserSoundValue : JceStruct
    {
        public List<long> vUid { get; set; }

        public List<long> vVolume { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // The cast to object selects the Write overload that takes object for each list.
            _os.Write((object)this.vUid, 0);
            _os.Write((object)this.vVolume, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.vUid = (List<long>)_is.Read<List<long>>(this.vUid, 0, false);
            this.vVolume = (List<long>)_is.Read<List<long>>(this.vVolume, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display<long>(this.vUid, "vUid");
            jceDisplayer.Display<long>(this.vVolume, "vVolume");
        }
    }
}
