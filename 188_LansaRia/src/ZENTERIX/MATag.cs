/*
 * Describes one tag entry by three strings, sId, sName and sIcon, as a JCE struct at tags 0, 1 and
 * 2; MAConfigRsp carries a list of these. All three start empty, and WriteTo, ReadFrom and Display
 * handle them in tag order.
 */
using System;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MATag : JceStruct
    {
        public MATag()
        {
        }
        private string _sId = "";

        public string sId
        {
            get
            {
                return _sId;
            }
            set
            {
                _sId = value;
            }
        }
        private string _sName = "";

        public string sName
        {
            get
            {
                return _sName;
            }
            set
            {
                _sName = value;
            }
        }
        private string _sIcon = "";

        public string sIcon
        {
            get
            {
                return _sIcon;
            }
            set
            {
                _sIcon = value;
            }
        }

        #region Serialization/Deserialization
        /// <summary>
        /// All three strings use the three-argument Write overload, like the strings in DeviceItem.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sId, 0, false);
            _os.Write(this.sName, 1, false);
            _os.Write(this.sIcon, 2, false);
        }

        /// <summary>
        /// Each string read takes the current value and returns a string directly, so no cast is
        /// needed. A fresh instance holds empty strings before the read.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sId = _is.Read(this.sId, 0, false);
            this.sName = _is.Read(this.sName, 1, false);
            this.sIcon = _is.Read(this.sIcon, 2, false);
        }
        #endregion

        #region ICloneable
        #endregion

        #region Object Reflection
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sId, "sId");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.sIcon, "sIcon");
        }

        #endregion
    }
}
