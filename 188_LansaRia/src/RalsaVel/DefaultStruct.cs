/*
 * Wraps a single integer, iCode, as a JCE struct. WriteTo emits it at tag 0, ReadFrom reads tag 0
 * back, and Display prints it by name.
 */
using System;
using System.Text;
using Wup.Jce;

namespace RalsaVel
{
    public sealed class DefaultStruct : JceStruct
    {
        public DefaultStruct()
        {
        }
        /// <summary>
        /// Starts at 0, which is what a new instance sends when iCode is not assigned.
        /// </summary>
        private int _iCode = 0;
        public int iCode
        {
            get
            {
                return _iCode;
            }
            set
            {
                _iCode = value;
            }
        }

        #region Serialization/Deserialization
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iCode, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iCode = (int)_is.Read(this.iCode, 0, false);
        }
        #endregion

        #region ICloneable
        #endregion

        #region Object Reflection
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iCode, "iCode");
        }

        #endregion
    }
}
