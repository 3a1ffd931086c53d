/*
 * Writes an authorization request as JCE tags 0 to 2: a user identity, a string id and an integer
 * flag. It reads them back in the same tag order and writes a labeled text dump of them. The
 * ZENTERIX.UserId at tag 0 has no initializer, so it stays null until it is set or read.
 */
using System.Text;

namespace MidExtAuth
{
    public sealed class UserExtAuthorizeReq : Wup.Jce.JceStruct
    {
        public ZENTERIX.UserId tId { get; set; }

        private string _extUuid = "";

        private int _isAuthorize = 0;

        public string extUuid
        {
            get { return _extUuid; }

            set { _extUuid = value; }
        }

        public int isAuthorize
        {
            get { return _isAuthorize; }

            set { _isAuthorize = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(extUuid, 1, true);
            _os.Write(isAuthorize, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each Read passes the current value and false, so a tag absent from the stream leaves
            // the field at that value instead of failing.
            tId = ((ZENTERIX.UserId)_is.Read<ZENTERIX.UserId>(tId, 0, false));
            extUuid = _is.Read(extUuid, 1, false);
            isAuthorize = _is.Read(isAuthorize, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.UserId>(this.tId, "tId");
            _ds.Display<string>(this.extUuid, "extUuid");
            _ds.Display<int>(this.isAuthorize, "isAuthorize");
        }
    }
}
