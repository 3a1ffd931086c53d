/*
 * Holds a user id and a forbid flag as a JCE struct that can be written to a stream, read back and
 * dumped as text. WriteTo puts lUid at tag 0 and bForbid at tag 1, ReadFrom takes them back from
 * the same tags, and Display lists them under their names.
 */
using System;
using System.Text;
using Wup.Jce;

namespace RalsaVel
{
    public sealed class AudioForbid : JceStruct
    {
        public AudioForbid()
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
        /// Starts true, so a new instance sent without setting this flag carries a forbid flag of
        /// true.
        /// </summary>
        private bool _bForbid = true;
        public bool bForbid
        {
            get
            {
                return _bForbid;
            }
            set
            {
                _bForbid = value;
            }
        }

        #region Serialization/Deserialization
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.bForbid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = (long)_is.Read(this.lUid, 0, false);
            this.bForbid = (bool)_is.Read(this.bForbid, 1, false);
        }
        #endregion

        #region ICloneable
        #endregion

        #region Object Reflection
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.bForbid, "bForbid");
        }

        #endregion
    }
}
