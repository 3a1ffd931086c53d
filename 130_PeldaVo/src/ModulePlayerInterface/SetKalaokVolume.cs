/*
 * Carries a bool flag and an int volume. WriteTo encodes them under Jce tags 0 and 1, ReadFrom
 * decodes them from the same tags, and Display prints them by name.
 */
using System.Text;
using Wup.Jce;

namespace ModulePlayerInterface
{
    public sealed class SetKalaokVolume : JceStruct
    {
        private int _volume;

        public bool enable
        {
            get
            {
                return this._enable;
            }
            set
            {
                this._enable = value;
            }
        }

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
            _os.Write(this.enable, 0);
            _os.Write(this.volume, 1);
        }

        override public void ReadFrom(JceInputStream _is)
        {
            this.enable = _is.Read(this.enable, 0, false);
            this.volume = _is.Read(this.volume, 1, false);
        }

        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.enable, "enable");
            _ds.Display(this.volume, "volume");
        }
        /// <summary>
        /// Starts true while _volume starts at 0. Decoding an empty message into a new instance
        /// therefore gives enable true and volume 0.
        /// </summary>
        private bool _enable = true;

    }
}
