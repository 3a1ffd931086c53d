/*
 * Request naming a user, a guild id and a page number, sent as tags 0, 1 and 2; ReadFrom takes
 * them back by the same tags and Display prints them in order.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class GetGuildPresenterPageInfoReq : JceStruct
    {
        public UserId tId { get; set; }
        /// <summary>
        /// A long, so it is written and read through the 64-bit overloads at tag 1; the other side
        /// must use the same tag for the value to land here.
        /// </summary>
        public long lGuildId
        {
            get
            {
                return this._lGuildId;
            }
            set
            {
                this._lGuildId = value;
            }
        }
        public int iPage
        {
            get
            {
                return this._iPage;
            }
            set
            {
                this._iPage = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lGuildId, 1);
            _os.Write(this.iPage, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
            this.lGuildId = _is.Read(this.lGuildId, 1, false);
            this.iPage = _is.Read(this.iPage, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.tId, "tId");
            _jceDisplayer.Display(this.lGuildId, "lGuildId");
            _jceDisplayer.Display(this.iPage, "iPage");
        }
        /// <summary>
        /// Both backing fields start at 0, which is what WriteTo sends when the caller sets
        /// neither.
        /// </summary>
        private long _lGuildId;
        private int _iPage;
    }
}
