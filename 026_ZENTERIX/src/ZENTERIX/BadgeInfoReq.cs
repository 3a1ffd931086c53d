/*
 * Holds a Jce request of a user id and two long values. WriteTo and ReadFrom use tags 0, 1 and 2
 * in that order, and Display prints the same fields by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class BadgeInfoReq : JceStruct
    {
        public UserId tUserId { get; set; }

        private long _lPid = 0L;
        public long lPid
        {
            get => _lPid;
            set
            {
                _lPid = value;
            }
        }

        private long _lToUid = 0L;
        public long lToUid
        {
            get => _lToUid;
            set
            {
                _lToUid = value;
            }
        }

        /// <summary>
        /// Fields are identified on the wire by tag number, not by call order. Each tag here must
        /// therefore match the tag ReadFrom uses for the same property.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tUserId, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.lToUid, 2);
        }

        /// <summary>
        /// Every tag is read as optional, and the field's current value is passed in as the default
        /// for a tag that is absent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserId = (UserId)_is.Read(this.tUserId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.lToUid = _is.Read(this.lToUid, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var jd = new JceDisplayer(_os, _level);
            jd.Display(this.tUserId, "tUserId");
            jd.Display(this.lPid, "lPid");
            jd.Display(this.lToUid, "lToUid");
        }
    }
}
