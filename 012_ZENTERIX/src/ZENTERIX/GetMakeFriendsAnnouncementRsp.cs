/*
 * Serializable message with two strings, sMessage on Jce tag 0 and sAnnouncement on tag 1. WriteTo
 * writes them, ReadFrom reads them back from the same tags, and Display shows them.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
    public sealed class GetMakeFriendsAnnouncementRsp : Wup.Jce.JceStruct
    {
        public GetMakeFriendsAnnouncementRsp()
        {
        }

        string _sMessage = "";
        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }
        string _sAnnouncement = "";
        public string sAnnouncement
        {
            get { return _sAnnouncement; }
            set { _sAnnouncement = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            // Both strings go through the Write overload with the extra true argument. On decode,
            // either string falls back to empty when its tag is missing.
            _os.Write(this.sMessage,0,true);
            _os.Write(this.sAnnouncement,1,true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage= _is.Read(this.sMessage,0,false);
            this.sAnnouncement= _is.Read(this.sAnnouncement,1,false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
            _ds.Display(this.sAnnouncement, "sAnnouncement");
        }
    }
}
