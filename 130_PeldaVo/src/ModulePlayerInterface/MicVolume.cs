/*
 * Wraps one int volume for the Jce encoding. WriteTo puts it under tag 0, and ReadFrom reads it
 * from tag 0, keeping the current value (0 on a new instance) when the tag is absent. Display
 * prints it by name.
 */
using System.Text;
using Wup.Jce;

namespace ModulePlayerInterface
{
    public sealed class MicVolume : JceStruct
    {
        private int _iVolume;

        public int iVolume
        {
            get
            {
                return this._iVolume;
            }
            set
            {
                this._iVolume = value;
            }
        }

        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iVolume, 0);
        }

        override public void ReadFrom(JceInputStream _is)
        {
            this.iVolume = _is.Read(this.iVolume, 0, false);
        }

        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iVolume, "iVolume");
        }
    }
}
