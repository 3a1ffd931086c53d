/*
 * Request message in the Jce tagged format carrying a user identity under tag 0, a uid under tag 1
 * and an operation code iOp under tag 2.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class ModRelationReq : JceStruct
    {
        public UserId tId
        {
            get;
            set;
        }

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
        /// Operation code written under tag 2. Its values are not interpreted anywhere in this
        /// type.
        /// </summary>
        public int iOp
        {
            get
            {
                return _iOp;
            }
            set
            {
                _iOp = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tId, 0);
            _os.Write(lUid, 1);
            _os.Write(iOp, 2);
        }

        /// <summary>
        /// Reads are optional. When tag 2 is missing, iOp keeps its prior value, which is 0 on a
        /// new request, so an omitted code and an explicit 0 read the same.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lUid = _is.Read(lUid, 1, false);
            iOp = _is.Read(iOp, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<UserId>(tId, "tId");
            _jd.Display(lUid, "lUid");
            _jd.Display(iOp, "iOp");
        }

        private long _lUid;
        private int _iOp;
    }

}
