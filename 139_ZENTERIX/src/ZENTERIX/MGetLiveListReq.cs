using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Asks for one page of live rooms of a section.
    /// </summary>
    public sealed class MGetLiveListReq : JceStruct
    {
        public UserId tId
        {
            get; set;
        }

        private int _iSectionId = 0;

        public int iSectionId
        {
            get { return _iSectionId; }
            set { _iSectionId = value; }
        }

        private int _iPage = 0;

        public int iPage
        {
            get { return _iPage; }
            set { _iPage = value; }
        }

        private int _iPageSize = 0;

        public int iPageSize
        {
            get { return _iPageSize; }
            set { _iPageSize = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(iSectionId, 1);
            _os.Write(iPage, 2);
            _os.Write(iPageSize, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            iSectionId = _is.Read(iSectionId, 1, false);
            iPage = _is.Read(iPage, 2, false);
            iPageSize = _is.Read(iPageSize, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(iSectionId, "iSectionId");
            _ds.Display(iPage, "iPage");
            _ds.Display(iPageSize, "iPageSize");
        }
    }
}
