using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// The presenter side of a profile; iIsPresenter is 1 for presenters.
    /// </summary>
    public sealed partial class PresenterBase : JceStruct
    {
        private int _iIsPresenter = 0;

        public int iIsPresenter
        {
            get { return _iIsPresenter; }
            set { _iIsPresenter = value; }
        }

        private int _iPresenterLevel = 0;

        public int iPresenterLevel
        {
            get { return _iPresenterLevel; }
            set { _iPresenterLevel = value; }
        }

        private string _sPresenterName = "";

        public string sPresenterName
        {
            get { return _sPresenterName; }
            set { _sPresenterName = value; }
        }

        /// <summary>The presenter's room number; the live room pages read it from the profile.</summary>
        public int iRoomId { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iIsPresenter, 0);
            _os.Write(iPresenterLevel, 1);
            _os.Write(sPresenterName, 2);
            _os.Write(iRoomId, 3);
            _os.Write(iFreeze, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iIsPresenter = _is.Read(iIsPresenter, 0, false);
            iPresenterLevel = _is.Read(iPresenterLevel, 1, false);
            sPresenterName = _is.Read(sPresenterName, 2, false);
            iRoomId = _is.Read(iRoomId, 3, false);
            iFreeze = _is.Read(iFreeze, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iIsPresenter, "iIsPresenter");
            _ds.Display(iPresenterLevel, "iPresenterLevel");
            _ds.Display(sPresenterName, "sPresenterName");
        }
    }
}
