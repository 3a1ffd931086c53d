/*
 * Holds a user id and a mute flag as a JCE struct, with lUid at tag 0 and bMute at tag 1 in
 * WriteTo and ReadFrom, and both listed by name in Display. The layout matches AudioForbid field
 * for field and differs only in the flag's name.
 */
using System;
using System.Text;
using Wup.Jce;

namespace RalsaVel
{
    public sealed class AudioMute : JceStruct
    {
        public AudioMute()
        {
        }
        private long _lUid = 0L;
        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }
        /// <summary>
        /// Defaults to true, so an instance whose flag is never set serializes with bMute true.
        /// </summary>
        private bool _bMute = true;
        public bool bMute
        {
            get
            {
                return _bMute;
            }
            set
            {
                _bMute = value;
            }
        }

        #region Serialization/Deserialization
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.bMute, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = (long)_is.Read(this.lUid, 0, false);
            this.bMute = (bool)_is.Read(this.bMute, 1, false);
        }
        #endregion

        #region ICloneable
        #endregion

        #region Object Reflection
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.bMute, "bMute");
        }

        #endregion
    }
}
