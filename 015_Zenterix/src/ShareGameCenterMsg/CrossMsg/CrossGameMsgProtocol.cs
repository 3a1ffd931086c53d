/*
 * Wraps an opaque byte payload with a protocol id and a request id for JCE transport. WriteTo and
 * ReadFrom use tags 0, 1 and 2 in the same order, and Display renders the same three fields as
 * indented text.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ShareGameCenterMsg.CrossMsg
{
    public class CrossGameMsgProtocol : JceStruct
    {
        private int _iProtocolId = 0;
        /// <summary>
        /// Reserved; WriteTo writes it at tag 2 every time, and it stays 0 unless a caller sets it
        /// or a read supplies it.
        /// </summary>
        private int _iReqId = 0; //预留

        public int iProtocolId
        {
            get => this._iProtocolId;
            set => this._iProtocolId = value;
        }

        public List<byte> vData { get; set; }

        public int iReqId
        {
            get => this._iReqId;
            set => this._iReqId = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._iProtocolId, 0);

            _os.Write(this.vData, 1);
            _os.Write(this._iReqId, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this._iProtocolId = _is.Read(this._iProtocolId, 0, false);
            this.vData = (List<byte>)_is.Read<List<byte>>(this.vData, 1, false);
            this._iReqId = _is.Read(this._iReqId, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _sd = new JceDisplayer(_os, _level);
            _sd.Display(this._iProtocolId, "iProtocolId");
            _sd.Display(this.vData, "vData");
            _sd.Display(this._iReqId, "iReqId");
        }
    }
}
