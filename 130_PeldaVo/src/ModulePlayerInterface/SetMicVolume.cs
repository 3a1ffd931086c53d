/*
 * Wraps one int volume for the Jce encoding, written and read under tag 0 and printed by name.
 * ReadFrom keeps the current value, 0 on a new instance, when the tag is missing.
 */
using System.Text;
using Wup.Jce;

namespace ModulePlayerInterface
{
    public sealed class SetMicVolume : JceStruct
    {
        private int _volume;

        public int volume
        {
            get
            {
                return this._volume;
            }
            set
            {
                this._volume = value;
            }
        }

        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.volume, 0);
        }

        override public void ReadFrom(JceInputStream _is)
        {
            this.volume = _is.Read(this.volume, 0, false);
        }

        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.volume, "volume");
        }
    }
}
