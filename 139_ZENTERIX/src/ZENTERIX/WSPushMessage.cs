using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A push message relayed over the web socket.
    /// </summary>
    public sealed class WSPushMessage : JceStruct
    {
        private long _iUri = 0;

        public long iUri
        {
            get { return _iUri; }
            set { _iUri = value; }
        }

        public List<byte> sMsg
        {
            get; set;
        }

        private long _lMsgId = 0;

        public long lMsgId
        {
            get { return _lMsgId; }
            set { _lMsgId = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iUri, 0);
            _os.Write(sMsg, 1);
            _os.Write(lMsgId, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iUri = _is.Read(iUri, 0, false);
            sMsg = (List<byte>)_is.Read(sMsg, 1, false);
            lMsgId = _is.Read(lMsgId, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iUri, "iUri");
            _ds.Display(sMsg, "sMsg");
            _ds.Display(lMsgId, "lMsgId");
        }
    }
}
