/*
 * Holds a chat-room notice as a Jce structure with a room id, a numeric uri, an opaque byte
 * payload and an app id under tags 0 to 3, written, read and displayed in that order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace CYLANIA
{
    public sealed class CommChatRoomNotice : JceStruct
    {
        public string sRoomId { get { return _sRoomId; } set { _sRoomId = value; } }
        private string _sRoomId = "";
        public int iUri { get { return _iUri; } set { _iUri = value; } }
        private int _iUri = default;
        /// <summary>
        /// The payload is a list of bytes with no initializer, so it is null on a new instance
        /// until it is set or read.
        /// </summary>
        public List<byte> vData { get; set; }
        public string sAppId { get { return _sAppId; } set { _sAppId = value; } }
        private string _sAppId = "";


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sRoomId, 0, false);
            _os.Write(this.iUri, 1);
            _os.Write(this.vData, 2);
            _os.Write(this.sAppId, 3, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sRoomId = _is.Read(this.sRoomId, 0, false);
            this.iUri = _is.Read(this.iUri, 1, false);
            // The payload bytes are not decoded any further here, so any inner structure must be
            // parsed by the caller.
            this.vData = _is.Read<List<byte>>(this.vData, 2, false);
            this.sAppId = _is.Read(this.sAppId, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sRoomId, "sRoomId");
            _ds.Display(this.iUri, "iUri");
            _ds.Display(this.vData, "vData");
            _ds.Display(this.sAppId, "sAppId");
        }
    }
}
