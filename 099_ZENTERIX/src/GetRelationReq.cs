/*
 * Request message that pairs a user identity under tag 0 with a uid under tag 1, encoded and
 * decoded in the Jce tagged format.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class GetRelationReq : JceStruct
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
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tId, 0);
            _os.Write(lUid, 1);
        }

        /// <summary>
        /// Both reads are optional. If tag 1 is missing, lUid keeps its prior value, which is 0 for
        /// a newly built request.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lUid = _is.Read(lUid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<UserId>(tId, "tId");
            _jd.Display(lUid, "lUid");
        }

        private long _lUid;
    }

}
