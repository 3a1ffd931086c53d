/*
 * Holds a list of MATag entries and an integer iRoomMaxUser as a JCE struct. vTags sits at tag 0
 * and iRoomMaxUser at tag 1 in WriteTo, ReadFrom and Display.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MAConfigRsp : JceStruct
    {
        public MAConfigRsp()
        {
        }
        /// <summary>
        /// vTags has no initializer and is null on a new instance; iRoomMaxUser starts at 0.
        /// </summary>
        public List<MATag> vTags { get; set; }

        private int _iRoomMaxUser = 0;
        public int iRoomMaxUser
        {
            get
            {
                return _iRoomMaxUser;
            }
            set
            {
                _iRoomMaxUser = value;
            }
        }

        #region Serialization/Deserialization
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vTags, 0);
            _os.Write(this.iRoomMaxUser, 1);
        }

        /// <summary>
        /// The list read is cast to List&lt;MATag&gt;, matching the element type WriteTo sent at
        /// tag 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.vTags = (List<MATag>)_is.Read(this.vTags, 0, false);
            this.iRoomMaxUser = (int)_is.Read(this.iRoomMaxUser, 1, false);
        }
        #endregion

        #region ICloneable
        #endregion

        #region Object Reflection
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vTags, "vTags");
            _ds.Display(this.iRoomMaxUser, "iRoomMaxUser");
        }

        #endregion
    }
}
