using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A comment on a video at a play time.
    /// </summary>
    public sealed class VideoMessage : JceStruct
    {
        private long _lUid = 0;

        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        private long _lVideoId = 0;

        public long lVideoId
        {
            get { return _lVideoId; }
            set { _lVideoId = value; }
        }

        private string _sContent = "";

        public string sContent
        {
            get { return _sContent; }
            set { _sContent = value; }
        }

        private long _lMessageTime = 0;

        public long lMessageTime
        {
            get { return _lMessageTime; }
            set { _lMessageTime = value; }
        }

        private long _lAbsMessageTime = 0;

        public long lAbsMessageTime
        {
            get { return _lAbsMessageTime; }
            set { _lAbsMessageTime = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lVideoId, 1);
            _os.Write(sContent, 2);
            _os.Write(lMessageTime, 3);
            _os.Write(lAbsMessageTime, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lVideoId = _is.Read(lVideoId, 1, false);
            sContent = _is.Read(sContent, 2, false);
            lMessageTime = _is.Read(lMessageTime, 3, false);
            lAbsMessageTime = _is.Read(lAbsMessageTime, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(lVideoId, "lVideoId");
            _ds.Display(sContent, "sContent");
            _ds.Display(lMessageTime, "lMessageTime");
            _ds.Display(lAbsMessageTime, "lAbsMessageTime");
        }
    }
}
