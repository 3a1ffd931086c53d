/*
 * Groups two lists of DeviceItem, vInputList and vOutList, in a JCE struct written and read at
 * tags 0 and 1 and shown by name. Both lists are auto-properties with no initializer, so each is
 * null until it is assigned or read.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace RalsaVel
{
    public sealed class DeviceList : JceStruct
    {
        public DeviceList()
        {
        }
        public List<DeviceItem> vInputList { get; set; }

        public List<DeviceItem> vOutList { get; set; }


        #region Serialization/Deserialization
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vInputList, 0);
            _os.Write(this.vOutList, 1);
        }

        /// <summary>
        /// The existing list is passed in with each tag; on a fresh instance that is null. Each
        /// result is cast to List&lt;DeviceItem&gt;.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.vInputList = (List<DeviceItem>)_is.Read(this.vInputList, 0, false);
            this.vOutList = (List<DeviceItem>)_is.Read(this.vOutList, 1, false);
        }
        #endregion

        #region ICloneable
        #endregion

        #region Object Reflection
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vInputList, "vInputList");
            _ds.Display(this.vOutList, "vOutList");
        }

        #endregion
    }
}
