/*
 * Returns a shared ExtCommonResponse and the string value for the key asked in GetStorageKeyReq,
 * at Jce tags 0 and 1. The three methods visit the two fields in the same order.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class GetStorageKeyResp : JceStruct
    {
        private ExtComm.ExtCommonResponse _response;
        /// <summary>
        /// Starts as "", so an absent tag 1 on read leaves an empty string, not null.
        /// </summary>
        private string _dataValue = "";

        public ExtComm.ExtCommonResponse response
        {
            get { return this._response; }
            set { this._response = value; }
        }

        public string dataValue
        {
            get { return this._dataValue; }
            set { this._dataValue = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.response, 0);
            _os.Write(this.dataValue, 1, false);
        }

        /// <summary>
        /// Both fields fall back to their current values when their tags are missing.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.response = (ExtComm.ExtCommonResponse)_is.Read<ExtComm.ExtCommonResponse>(this.response, 0, false);
            this.dataValue = _is.Read(this.dataValue, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<ExtComm.ExtCommonResponse>(this.response, "response");
            displayer.Display(this.dataValue, "dataValue");
        }
    }
}
