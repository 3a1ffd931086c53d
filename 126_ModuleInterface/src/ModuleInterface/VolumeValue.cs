/*
 * Wraps one integer, iVolume, as a Jce struct under tag 0, written by WriteTo, read back by
 * ReadFrom and printed by Display.
 */
using Wup.Jce;

namespace ModuleInterface
{
    public sealed class VolumeValue : JceStruct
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

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iVolume, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Tag 0 here must match the tag used in WriteTo, or the value would be looked up under
            // a different tag.
            this.iVolume = _is.Read(this.iVolume, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.iVolume, "iVolume");
        }
    }
}
