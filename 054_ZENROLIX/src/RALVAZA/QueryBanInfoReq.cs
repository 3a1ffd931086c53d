/*
 * Request body for a ban lookup: a BanRequestHeader at tag 0 followed by a 64-bit uid at tag 1,
 * written, read and displayed in that tag order.
 */
using System.Text;
using Wup.Jce;
namespace RALVAZA
{
    public sealed class QueryBanInfoReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Has no initializer, so it stays null until it is assigned or read; WriteTo passes it to
        /// the stream as it is.
        /// </summary>
        public BanRequestHeader header
        {
            get;
            set;
        }
        private long _uid = 0L;
        public long uid
        {
            get
            {
                return _uid;
            }
            set
            {
                _uid = value;
            }
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(header, 0);
            _os.Write(uid, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The existing header instance is passed as the default that is kept when tag 0 is
            // absent.
            header = (BanRequestHeader)_is.Read<BanRequestHeader>(header, 0, false);
            uid = _is.Read(uid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var displayer = new Wup.Jce.JceDisplayer(_os, _level);
            displayer.Display(header, "header");
            displayer.Display(uid, "uid");
        }
    }

}
