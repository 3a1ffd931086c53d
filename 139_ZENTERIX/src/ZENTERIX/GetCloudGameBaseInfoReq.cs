using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Asks for one page of cloud games.
    /// </summary>
    public sealed class GetCloudGameBaseInfoReq : JceStruct
    {
        public UserId tId
        {
            get; set;
        }

        private int _iPage = 0;

        public int iPage
        {
            get { return _iPage; }
            set { _iPage = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(iPage, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            iPage = _is.Read(iPage, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(iPage, "iPage");
        }
    }
}
