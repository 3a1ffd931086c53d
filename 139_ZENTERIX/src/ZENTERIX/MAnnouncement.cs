using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary>
    /// Announcement record on tags 0 to 4.
    /// </summary>
    public sealed class MAnnouncement : JceStruct
    {
        private int _iId = 0;
        private string _sContent = "";
        private string _sAction = "";
        /// <summary>
        /// Defaults to true, and ReadFrom keeps true when tag 3 is missing. Only an explicit false
        /// in the stream turns it off.
        /// </summary>
        private bool _bEnableClose = true;
        /// <summary>
        /// 0 when tag 4 is absent. The code here gives it no unit.
        /// </summary>
        private int _iValidTime = 0;

        public int iId
        {

            get
            {
                return _iId;
            }
            set
            {
                _iId = value;
            }
        }

        public string sContent
        {

            get
            {
                return _sContent;
            }
            set
            {
                _sContent = value;
            }
        }

        public string sAction
        {

            get
            {
                return _sAction;
            }
            set
            {
                _sAction = value;
            }
        }

        public bool bEnableClose
        {

            get
            {
                return _bEnableClose;
            }
            set
            {
                _bEnableClose = value;
            }
        }

        public int iValidTime
        {

            get
            {
                return _iValidTime;
            }
            set
            {
                _iValidTime = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iId, 0);
            _os.Write(this.sContent, 1, true);
            _os.Write(this.sAction, 2, true);
            _os.Write(this.bEnableClose, 3);
            _os.Write(this.iValidTime, 4);
        }

        /// <summary>
        /// Reads follow the write order by tag. Any missing tag leaves the field's current value in
        /// place.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iId = _is.Read(this.iId, 0, false);
            this.sContent = _is.Read(this.sContent, 1, false);
            this.sAction = _is.Read(this.sAction, 2, false);
            this.bEnableClose = _is.Read(this.bEnableClose, 3, false);
            this.iValidTime = _is.Read(this.iValidTime, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.iId, "iId");
            _jd.Display(this.sContent, "sContent");
            _jd.Display(this.sAction, "sAction");
            _jd.Display(this.bEnableClose, "bEnableClose");
            _jd.Display(this.iValidTime, "iValidTime");
        }

        public MAnnouncement()
        {
        }
    }
}
