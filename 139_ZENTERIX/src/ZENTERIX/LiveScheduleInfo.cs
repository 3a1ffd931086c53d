using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A presenter's live schedule.
    /// </summary>
    public sealed class LiveScheduleInfo : JceStruct
    {
        private string _sSchedule = "";

        public string sSchedule
        {
            get { return _sSchedule; }
            set { _sSchedule = value; }
        }

        private string _sDescription = "";

        public string sDescription
        {
            get { return _sDescription; }
            set { _sDescription = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sSchedule, 0);
            _os.Write(sDescription, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sSchedule = _is.Read(sSchedule, 0, false);
            sDescription = _is.Read(sDescription, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sSchedule, "sSchedule");
            _ds.Display(sDescription, "sDescription");
        }
    }
}
