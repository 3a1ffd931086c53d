/*
 * Wraps a list of UserStreamVolume entries as a single Jce field under tag 0, and Display prints
 * it by name.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ModulePlayerInterface
{
    public sealed class UsersVolume : JceStruct
    {
        public List<UserStreamVolume> vVolumes { get; set; }

        override public void WriteTo(JceOutputStream _os)
        {
            // Casting to object selects the Write overload that takes object for the list, which
            // starts null until set.
            _os.Write((object)this.vVolumes, 0);
        }

        override public void ReadFrom(JceInputStream _is)
        {
            this.vVolumes = (List<UserStreamVolume>)_is.Read(this.vVolumes, 0, false);
        }

        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vVolumes, "vVolumes");
        }
    }
}
