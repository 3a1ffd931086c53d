/*
 * Polling request for a QR code login, holding appId, appSign and wupData as in GetQRCodeUrlReq
 * plus a qrId string. All four are JCE tags 0 to 3. The properties only wrap their backing fields,
 * and Display prints each field with its name.
 */
using System.Text;
using Wup.Jce;
#nullable disable

namespace wup
{
    public sealed class QRCodePollingReq : JceStruct
    {
        private string _appId = "";

        private string _appSign = "";

        private string _wupData = "";

        /// <summary>
        /// qrId, like the other backing strings, starts as "" and so is never null unless null is
        /// assigned.
        /// </summary>
        private string _qrId = "";

        public string appId
        {
            set
            {
                this._appId = value;
            }
            get
            {
                return this._appId;
            }
        }

        public string appSign
        {
            set
            {
                this._appSign = value;
            }
            get
            {
                return this._appSign;
            }
        }

        public string wupData
        {
            set
            {
                this._wupData = value;
            }
            get
            {
                return this._wupData;
            }
        }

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

        /// <summary>
        /// All four fields are strings written at tags 0 to 3. ReadFrom must use the same numbers.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(appId, 0, true);
            _os.Write(appSign, 1, true);
            _os.Write(wupData, 2, true);
            _os.Write(qrId, 3, true);
        }

        /// <summary>
        /// Each tag is read as not required, with its current value passed in.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            appId = _is.Read(appId, 0, false);
            appSign = _is.Read(appSign, 1, false);
            wupData = _is.Read(wupData, 2, false);
            qrId = _is.Read(qrId, 3, false);
        }

        /// <summary>
        /// Prints the four fields in tag order, each labelled with its property name.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ods = new JceDisplayer(_os, _level);
            _ods.Display(appId, "appId");
            _ods.Display(appSign, "appSign");
            _ods.Display(wupData, "wupData");
            _ods.Display(qrId, "qrId");
        }

    }
}
