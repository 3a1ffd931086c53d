/*
 * Describes one device by two strings, sGuid and sName, as a JCE struct at tags 0 and 1;
 * DeviceList holds lists of these. Both strings start empty rather than null.
 */
using System;
using System.Text;
using Wup.Jce;

namespace RalsaVel
{
    public sealed class DeviceItem : JceStruct
    {
        public DeviceItem()
        {
        }
        private string _sGuid = "";

        public string sGuid
        {
            get
            {
                return _sGuid;
            }
            set
            {
                _sGuid = value;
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

        #region Serialization/Deserialization
        /// <summary>
        /// Both strings go through the three-argument Write overload at tags 0 and 1, unlike the
        /// numeric fields in the other structs.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGuid, 0, false);
            _os.Write(this.sName, 1, false);
        }

        /// <summary>
        /// The string overload of Read returns a string, so unlike the numeric reads elsewhere, no
        /// cast is needed.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sGuid = _is.Read(this.sGuid, 0, false);
            this.sName = _is.Read(this.sName, 1, false);
        }
        #endregion

        #region ICloneable
        #endregion

        #region Object Reflection
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sGuid, "sGuid");
            _ds.Display(this.sName, "sName");
        }

        #endregion
    }
}
