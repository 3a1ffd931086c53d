/*
 * Request message that pairs a user identity under tag 0 with a numeric id under tag 1, encoded
 * and decoded in the Jce tagged format.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class GetOneUserGuardianReq : JceStruct
    {
        public UserId tUid
        {
            get;
            set;
        }

        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tUid, 0);
            _os.Write(lPid, 1);
        }

        /// <summary>
        /// Reads tags 0 and 1 as optional. When tag 1 is absent, lPid keeps its prior value, which
        /// is 0 on a new object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tUid = (UserId)_is.Read<UserId>(tUid, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<UserId>(tUid, "tUid");
            _jd.Display(lPid, "lPid");
        }

        private long _lPid;
    }

}
