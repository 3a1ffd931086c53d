/*
 * Response message carrying one announcement string under Jce tag 0.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class LiveAnnouncementFetchRsp : JceStruct
    {
        public string sLiveAnnouncement
        {
            get
            {
                return _sLiveAnnouncement;
            }
            set
            {
                _sLiveAnnouncement = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sLiveAnnouncement, 0, false);
        }

        /// <summary>
        /// If tag 0 is absent, the announcement keeps its current value, which is an empty string
        /// on a new object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sLiveAnnouncement = _is.Read(sLiveAnnouncement, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(sLiveAnnouncement, "sLiveAnnouncement");
        }

        /// <summary>
        /// The empty default keeps the text non-null until a value is set.
        /// </summary>
        private string _sLiveAnnouncement = "";
    }

}
