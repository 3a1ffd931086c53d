/*
 * Pairs two integers, iMode and vKey, in a JCE struct written and read at tags 0 and 1 and shown
 * by name in Display. Both start at 0.
 */
using System;
using System.Text;
using Wup.Jce;

namespace RalsaVel
{
    public sealed class AudioSpeekMode : JceStruct
    {
        public AudioSpeekMode()
        {
        }
        private int _iMode = 0;
        public int iMode
        {
            get
            {
                return _iMode;
            }
            set
            {
                _iMode = value;
            }
        }
        private int _vKey = 0;
        public int vKey
        {
            get
            {
                return _vKey;
            }
            set
            {
                _vKey = value;
            }
        }

        #region Serialization/Deserialization
        /// <summary>
        /// iMode must stay at tag 0 and vKey at tag 1 in both WriteTo and ReadFrom. If the two
        /// methods disagree, a round trip swaps or loses the values.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iMode, 0);
            _os.Write(this.vKey, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iMode = (int)_is.Read(this.iMode, 0, false);
            this.vKey = (int)_is.Read(this.vKey, 1, false);
        }
        #endregion

        #region ICloneable
        #endregion

        #region Object Reflection
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iMode, "iMode");
            _ds.Display(this.vKey, "vKey");
        }

        #endregion
    }
}
