/*
 * Jce struct with a string at tag 0 and a 64-bit number at tag 1, both optional on read, with
 * Display printing each under its name.
 */
using System.Text;

namespace CP.IPC.Protocol
{
    public sealed class StartLiveStreamReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Starts empty instead of null, so a request built without a name still writes a string at
        /// tag 0.
        /// </summary>
        private string _sStreamName = "";
        public string sStreamName
        {
            get
            {
                return this._sStreamName;
            }
            set
            {
                this._sStreamName = value;
            }
        }

        public long lLiveId { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sStreamName, 0, false);

            _os.Write(this.lLiveId, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.sStreamName = _is.Read(this.sStreamName, 0, false);

            // Tag 1 is always written but read as optional, so input without it leaves lLiveId at
            // its current value, 0 on a fresh instance.
            this.lLiveId = _is.Read(this.lLiveId, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _d = new Wup.Jce.JceDisplayer(_os, _level);

            _d.Display(this.sStreamName, "sStreamName");

            _d.Display(this.lLiveId, "lLiveId");
        }
    }
}
