/*
 * Polling response: a nested ResponseHeader at JCE tag 0, an int state at tag 1 and an appLgnData
 * string at tag 2. Display prints all three.
 */
using System.Text;
using Wup.Jce;
#nullable disable

namespace wup
{
    public sealed class QRCodePollingResp : JceStruct
    {
        private string _appLgnData = "";

        /// <summary>
        /// state starts at 0 and appLgnData at "" until they are read or assigned.
        /// </summary>
        private int _state;
        /// <summary>
        /// header has no initializer, so it is null on a new instance.
        /// </summary>
        public ResponseHeader header { get; set; }
        public int state
        {
            set
            {
                this._state = value;
            }
            get
            {
                return this._state;
            }
        }

        public string appLgnData
        {
            set
            {
                this._appLgnData = value;
            }
            get
            {
                return this._appLgnData;
            }
        }

        /// <summary>
        /// The header goes first as a nested struct, then state and appLgnData, in tag order.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)header, 0);
            _os.Write(state, 1);
            _os.Write(appLgnData, 2, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Tag 0 is decoded through the generic struct read and cast to ResponseHeader, and the
            // other two are read as not required.
            header = (ResponseHeader)_is.Read<ResponseHeader>(header, 0, false);
            state = _is.Read(state, 1, false);
            appLgnData = _is.Read(appLgnData, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ods = new JceDisplayer(_os, _level);
            _ods.Display(header, "header");
            _ods.Display(state, "state");
            _ods.Display(appLgnData, "appLgnData");
        }

    }
}
