/*
 * Jce request with a stream name at tag 0 and a live id at tag 1, plus a Display method that
 * writes both fields by name for text dumps.
 */
using System.Text;
using Wup.Jce;

namespace Zenterix.CloudGame.Shared.IPC.Protocol
{
    public sealed class StartLiveStreamReq : JceStruct
    {

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sStreamName, 0, false);
            _os.Write(lLiveId, 1);
        }

        /// <summary>
        /// Both tags are optional here and the current value is passed as the fallback, so a
        /// missing tag leaves that field as it was.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sStreamName = _is.Read(this.sStreamName, 0, false);
            this.lLiveId = _is.Read(this.lLiveId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sStreamName, "sStreamName");
            _ds.Display(this.lLiveId, "lLiveId");
        }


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

        public long lLiveId
        {
            get
            {
                return this._lLiveId;
            }
            set
            {
                this._lLiveId = value;
            }
        }

        /// <summary>
        /// Starts non-null, so WriteTo and Display have a string even if nothing was set.
        /// </summary>
        private string _sStreamName = "";

        private long _lLiveId;
    }
}
