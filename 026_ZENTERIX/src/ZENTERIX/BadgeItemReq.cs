/*
 * Carries a user id and one long as a Jce struct. WriteTo puts them under tags 0 and 1, ReadFrom
 * takes them back from the same tags, and Display lists them by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class BadgeItemReq : JceStruct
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

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tUserId, 0);
            _os.Write(this.lPid, 1);
        }

        /// <summary>
        /// Both tags are optional on read, so a field whose tag is missing keeps the value that was
        /// passed in as its default.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserId = (UserId)_is.Read(this.tUserId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var jd = new JceDisplayer(_os, _level);
            jd.Display(this.tUserId, "tUserId");
            jd.Display(this.lPid, "lPid");
        }
    }
}
