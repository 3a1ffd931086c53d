/*
 * A request struct that pairs a nested UserId under tag 0 with a long uid under tag 1; WriteTo and
 * ReadFrom handle them in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class PersonalPageDataReq : JceStruct
    {
        private long _lUid;

        /// <summary>
        /// This property has no initializer, so it is null until it is assigned or read from tag 0.
        /// </summary>
        public UserId tId { get; set; }

        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tId, 0);
            _os.Write(lUid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lUid = _is.Read(lUid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<UserId>(tId, "tId");
            displayer.Display(lUid, "lUid");
        }
    }
}
