using Wup.Jce;
using System.Text;


namespace ZENTERIX
{
    /// <summary>
    /// 主播直播间信息
    /// </summary>
    public sealed class PresenterChannelInfo : JceStruct{

        /// <summary>
        /// Tag 2 is not used. lSid takes tag 3, so a new field must not reuse 2 unless every peer
        /// agrees on it.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lYYId, 0);
            _os.Write(lTid, 1);
            _os.Write(lSid, 3);
            _os.Write(iSourceType, 4);
            _os.Write(iScreenType, 5);
            _os.Write(lUid, 6);
            _os.Write(iGameId, 7);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // All reads are optional. A missing tag leaves the field at 0, so 0 also stands for
            // "not sent".
            this.lYYId = _is.Read(this.lYYId, 0, false);
            this.lTid = _is.Read(this.lTid, 1, false);
            // This reads tag 3, not 2, to match WriteTo.
            this.lSid = _is.Read(this.lSid, 3, false);
            this.iSourceType = _is.Read(this.iSourceType, 4, false);
            this.iScreenType = _is.Read(this.iScreenType, 5, false);
            this.lUid = _is.Read(this.lUid, 6, false);
            this.iGameId = _is.Read(this.iGameId, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lYYId, "lYYId");
            _ds.Display(this.lTid, "lTid");
            _ds.Display(this.lSid, "lSid");
            _ds.Display(this.iSourceType, "iSourceType");
            _ds.Display(this.iScreenType, "iScreenType");
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iGameId, "iGameId");
        }

        private long _lYYId = 0;
        public long lYYId
        {
            get { return _lYYId; }
            set { _lYYId = value; }
        }

        private long _lTid = 0;
        public long lTid
        {
            get { return _lTid; }
            set { _lTid = value; }
        }

        private long _lSid = 0;
        public long lSid
        {
            get { return _lSid; }
            set { _lSid = value; }
        }

        private int _iSourceType = 0;
        public int iSourceType
        {
            get { return _iSourceType; }
            set { _iSourceType = value; }
        }

        private int _iScreenType = 0;
        public int iScreenType
        {
            get { return _iScreenType; }
            set { _iScreenType = value; }
        }

        private long _lUid = 0;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        private int _iGameId = 0;
        public int iGameId
        {
            get { return _iGameId; }
            set { _iGameId = value; }
        }
    }
}
