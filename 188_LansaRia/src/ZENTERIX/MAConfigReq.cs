/*
 * Wraps a single nested tId value as a JCE struct, written and read at tag 0 and shown by name in
 * Display. tId has no initializer, so it is null until it is assigned or read.
 */
using System;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MAConfigReq : JceStruct
    {
        public MAConfigReq()
        {
        }
        public UserId tId { get; set; }


        #region Serialization/Deserialization
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read(this.tId, 0, false);
        }
        #endregion

        #region ICloneable
        #endregion

        #region Object Reflection
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
        }

        #endregion
    }
}
