/*
 * Request that pairs a UserId struct with a target uid and an operation code under tags 0 to 2.
 * WriteTo, ReadFrom and Display all handle the three fields in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ModRelationReq : JceStruct
    {
        /// <summary>
        /// tId has no initializer and is null until assigned or read from tag 0.
        /// </summary>
        public UserId tId { get; set; }
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        public int iOp
        {
            get { return _iOp; }
            set { _iOp = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tId, 0);
            _os.Write(lUid, 1);
            _os.Write(iOp, 2);

        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Reads use the required flag false, so a missing tag leaves the property at its prior
            // value, for example 0 for iOp.
            tId = (UserId)_is.Read(tId, 0, false);
            lUid = _is.Read(lUid, 1, false);
            iOp = _is.Read(iOp, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lUid, "lUid");
            _ds.Display(iOp, "iOp");
        }

        private long _lUid = 0;
        private int _iOp = 0;
    }
}
