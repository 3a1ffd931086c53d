/*
 * Request carrying a UserId, an extUuid string and an int isAuthorize on tags 0, 1 and 2 of the
 * Wup.Jce format. WriteTo and ReadFrom use the same tags, and Display prints the three values by
 * name.
 */
using System.Text;

namespace ZENTERIX
{
    public sealed class UserExtAuthorizeReq : Wup.Jce.JceStruct
    {
        public UserId tId { get; set; }

        public string extUuid
        {
           get
           {
               return _extUuid;
           }
           set
           {
               _extUuid = value;
           }

        }
        private string _extUuid = "";

        public int isAuthorize
        {
           get
           {
               return _isAuthorize;
           }
           set
           {
               _isAuthorize = value;
           }

        }
        /// <summary>
        /// isAuthorize is an int, not a bool, so any int value is written as given. It starts at 0
        /// and keeps its current value when a stream has no tag 2.
        /// </summary>
        private int _isAuthorize = 0;

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(extUuid, 1);
            _os.Write(isAuthorize, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            extUuid = _is.Read(extUuid, 1, false);
            isAuthorize = _is.Read(isAuthorize, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(extUuid, "extUuid");
            _ds.Display(isAuthorize, "isAuthorize");
        }

    }

}
