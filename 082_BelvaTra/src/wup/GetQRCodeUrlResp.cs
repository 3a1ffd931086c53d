/*
 * Response to the QR code URL request: a nested ResponseHeader at JCE tag 0, then the qrId and
 * qrUrl strings at tags 1 and 2. Display prints all three.
 */
using System.Text;
using Wup.Jce;
#nullable disable

namespace wup
{
    public sealed class GetQRCodeUrlResp : JceStruct
    {
        private string _qrId = "";

        private string _qrUrl = "";
        /// <summary>
        /// Unlike the strings, header has no initializer and is null on a new instance until it is
        /// assigned or read.
        /// </summary>
        public ResponseHeader header { get; set; }

        public string qrId
        {
            set
            {
                this._qrId = value;
            }
            get
            {
                return this._qrId;
            }
        }

        public string qrUrl
        {
            set
            {
                this._qrUrl = value;
            }
            get
            {
                return this._qrUrl;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The header is written as a nested struct under tag 0, ahead of the two strings.
            _os.Write((JceStruct)header, 0);
            _os.Write(qrId, 1, true);
            _os.Write(qrUrl, 2, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The generic read decodes tag 0 as a ResponseHeader, passing the current header in,
            // and the result is cast back to ResponseHeader.
            header = (ResponseHeader)_is.Read<ResponseHeader>(header, 0, false);
            qrId = _is.Read(qrId, 1, false);
            qrUrl = _is.Read(qrUrl, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ods = new JceDisplayer(_os, _level);
            _ods.Display(header, "header");
            _ods.Display(qrId, "qrId");
            _ods.Display(qrUrl, "qrUrl");
        }

    }
}
