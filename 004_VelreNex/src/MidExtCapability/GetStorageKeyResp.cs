/*
 * JCE response struct with a nested ExtCommonResponse at tag 0 and a dataValue string at tag 1
 * that starts empty.
 */
namespace MidExtCapability
{
    public sealed class GetStorageKeyResp : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Null until assigned or filled by ReadFrom.
        /// </summary>
        public MidExtComm.ExtCommonResponse response { get; set;}

        public string dataValue { get { return this._dataValue; } set { this._dataValue = value; } }
        private string _dataValue = "";

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.response, 0);
            _os.Write(this.dataValue, 1, true);
        }

        /// <summary>
        /// Reads tags 0 and 1, matching WriteTo, so the dataValue a peer writes at tag 1 lands in
        /// dataValue here.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.response = (MidExtComm.ExtCommonResponse)_is.Read<MidExtComm.ExtCommonResponse>(this.response, 0, false);
            this.dataValue = _is.Read(this.dataValue, 1, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<MidExtComm.ExtCommonResponse>(this.response, "response");
            _ds.Display(this.dataValue, "dataValue");
        }
    }
}
