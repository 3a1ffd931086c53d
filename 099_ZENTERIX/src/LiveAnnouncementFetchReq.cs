/*
 * Request message that pairs a user identity under tag 0 with a uid under tag 1, encoded and
 * decoded in the Jce tagged format.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class LiveAnnouncementFetchReq : JceStruct
    {
        public UserId tId
        {
            get;
            set;
        }

        public long lUId
        {
            get
            {
                return _lUId;
            }
            set
            {
                _lUId = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tId, 0);
            _os.Write(lUId, 1);
        }

        /// <summary>
        /// Both tags are optional on read. When tag 1 is absent, lUId keeps its prior value, which
        /// is 0 for a new request.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lUId = _is.Read(lUId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<UserId>(tId, "tId");
            _jd.Display(lUId, "lUId");
        }

        private long _lUId;
    }

}
