using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A decoration resource shown on a seat, with weights for display and layering. Tags run 0 to
    /// 7 with no gaps.
    /// </summary>
    public sealed class MeetingSeatDIYResourceItem : JceStruct
    {
        public int iId
        {
            get { return _iId; }
            set { _iId = value; }
        }
        public string sName
        {
            get { return _sName; }
            set { _sName = value; }
        }
        public string sUrl
        {
            get { return _sUrl; }
            set { _sUrl = value; }
        }
        public long lGiftCount
        {
            get { return _lGiftCount; }
            set { _lGiftCount = value; }
        }
        public int iPosition
        {
            get { return _iPosition; }
            set { _iPosition = value; }
        }
        public int iExtraIcon
        {
            get { return _iExtraIcon; }
            set { _iExtraIcon = value; }
        }
        public int iShowWeight
        {
            get { return _iShowWeight; }
            set { _iShowWeight = value; }
        }
        public int iLayerWeight
        {
            get { return _iLayerWeight; }
            set { _iLayerWeight = value; }
        }
        /// <summary>
        /// Integer and long fields carry no extra flag; only the two strings pass true.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iId, 0);
            _os.Write(sName, 1, true);
            _os.Write(sUrl, 2, true);
            _os.Write(lGiftCount, 3);
            _os.Write(iPosition, 4);
            _os.Write(iExtraIcon, 5);
            _os.Write(iShowWeight, 6);
            _os.Write(iLayerWeight, 7);

        }
        /// <summary>
        /// All eight tags are optional on read, so an item with only an id decodes with empty name
        /// and url and zero counts and weights.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iId = _is.Read(iId, 0, false);
            sName = _is.Read(sName, 1, false);
            sUrl = _is.Read(sUrl, 2, false);
            lGiftCount = _is.Read(lGiftCount, 3, false);
            iPosition = _is.Read(iPosition, 4, false);
            iExtraIcon = _is.Read(iExtraIcon, 5, false);
            iShowWeight = _is.Read(iShowWeight, 6, false);
            iLayerWeight = _is.Read(iLayerWeight, 7, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iId, "iId");
            _ds.Display(sName, "sName");
            _ds.Display(sUrl, "sUrl");
            _ds.Display(lGiftCount, "lGiftCount");
            _ds.Display(iPosition, "iPosition");
            _ds.Display(iExtraIcon, "iExtraIcon");
            _ds.Display(iShowWeight, "iShowWeight");
            _ds.Display(iLayerWeight, "iLayerWeight");
        }

        /// <summary>
        /// Defaults used when a tag is absent from the stream.
        /// </summary>
        private int _iId = 0;
        private string _sName = "";
        private string _sUrl = "";
        private long _lGiftCount = 0;
        private int _iPosition = 0;
        private int _iExtraIcon = 0;
        private int _iShowWeight = 0;
        private int _iLayerWeight = 0;
    }
}
