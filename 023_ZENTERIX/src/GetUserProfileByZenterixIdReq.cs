/*
 * Encodes a request of a UserId at tag 0 and a string identifier at tag 1. ReadFrom reads the same
 * tags in the same order, and Display prints both fields.
 */
using System;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Profile lookup keyed by the string sZenterixId instead of a numeric uid.
    /// </summary>
    public sealed class GetUserProfileByZenterixIdReq : JceStruct
    {
        public ZENTERIX.UserId tId { get; set; }

        /// <summary>
        /// Initialised to an empty string. A request built without setting it therefore still
        /// writes a non-null string, and a read missing tag 1 keeps that empty value.
        /// </summary>
        private System.String _sZenterixId = "";
        public System.String sZenterixId
        {
            get
            {
                return _sZenterixId;
            }
            set
            {
                _sZenterixId = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(sZenterixId, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (ZENTERIX.UserId) _is.Read<ZENTERIX.UserId>(tId, 0, false);
            sZenterixId = (System.String) _is.Read(sZenterixId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.UserId>(tId, "tId");
            _ds.Display(sZenterixId, "sZenterixId");
        }
    }
}
