/*
 * Links a long id with an int volume and a bool flag. WriteTo encodes them under Jce tags 0 to 2,
 * ReadFrom reads them back from the same tags, and Display prints them by name; UsersVolume holds
 * a list of these.
 */
using System.Text;
using Wup.Jce;

namespace ModulePlayerInterface
{
    public sealed class UserStreamVolume : JceStruct
    {
        private long _lUid;

        private int _iVolume;

        /// <summary>
        /// Starts true, so a new instance read from input that carries only tags 0 and 1 keeps
        /// bIsActive true.
        /// </summary>
        private bool _bIsActive = true;

        public long lUid
        {
            get
            {
                return this._lUid;
            }
            set
            {
                this._lUid = value;
            }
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

        public bool bIsActive
        {
            get
            {
                return this._bIsActive;
            }
            set
            {
                this._bIsActive = value;
            }
        }

        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.iVolume, 1);
            _os.Write(this.bIsActive, 2);
        }

        override public void ReadFrom(JceInputStream _is)
        {
            // Reads in tag order 0, 1, 2, the same order WriteTo emits, with each field keeping
            // its current value if its tag is absent.
            this.lUid = _is.Read(this.lUid, 0, false);
            this.iVolume = _is.Read(this.iVolume, 1, false);
            this.bIsActive = _is.Read(this.bIsActive, 2, false);
        }

        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iVolume, "iVolume");
            _ds.Display(this.bIsActive, "bIsActive");
        }
    }
}
