/*
 * Wraps a single volume value as a Jce struct at tag 0; VideoStreamParam nests it under its own
 * tag 5.
 */
using Wup.Jce;

namespace ModulePlayerInterface
{
    public sealed class VolumeParam : JceStruct
    {
        public VolumeParam()
        {
        }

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
            // Passes the current value with required set to false, so a missing tag leaves iVolume
            // as it was, which is zero on a new instance.
            this.iVolume = _is.Read(this.iVolume, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.iVolume, "iVolume");
        }

        private int _iVolume;
    }
}
