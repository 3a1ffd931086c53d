/*
 * JCE request struct laid out like GetStorageKeyReq through tag 4 (tId, appId, extUuid, pid,
 * dataKey), then a dataValue string at tag 5 and the nested ExtCommonRequest at tag 6. The strings
 * start empty, pid starts at 0, and the nested structs start null.
 */
namespace MidExtCapability
{
    public sealed class SetStorageReq : global::Wup.Jce.JceStruct
    {
        public ZENTERIX.UserId tId { get; set;}

        public string appId { get { return this._appId; } set { this._appId = value; } }
        private string _appId = "";

        public string extUuid { get { return this._extUuid; } set { this._extUuid = value; } }
        private string _extUuid = "";

        public long pid { get { return this._pid; } set { this._pid = value; } }
        private long _pid = (long)0;

        public string dataKey { get { return this._dataKey; } set { this._dataKey = value; } }
        private string _dataKey = "";

        /// <summary>
        /// Uses tag 5, which in GetStorageKeyReq belongs to request, so the two structs are not
        /// interchangeable on the wire.
        /// </summary>
        public string dataValue { get { return this._dataValue; } set { this._dataValue = value; } }
        private string _dataValue = "";

        public MidExtComm.ExtCommonRequest request { get; set;}

        /// <summary>
        /// Seven writes in tag order, 0 to 6; ReadFrom below must keep every number identical.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.appId, 1, true);
            _os.Write(this.extUuid, 2, true);
            _os.Write(this.pid, 3);
            _os.Write(this.dataKey, 4, true);
            _os.Write(this.dataValue, 5, true);
            _os.Write(this.request, 6);
        }

        /// <summary>
        /// Each Read receives the current value with its tag, and the returned value replaces the
        /// property.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId)_is.Read<ZENTERIX.UserId>(this.tId, 0, false);
            this.appId = _is.Read(this.appId, 1, false);
            this.extUuid = _is.Read(this.extUuid, 2, false);
            this.pid = _is.Read(this.pid, 3, false);
            this.dataKey = _is.Read(this.dataKey, 4, false);
            this.dataValue = _is.Read(this.dataValue, 5, false);
            this.request = (MidExtComm.ExtCommonRequest)_is.Read<MidExtComm.ExtCommonRequest>(this.request, 6, false);
        }

        /// <summary>
        /// Display emits all seven fields by name, in tag order.
        /// </summary>
        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.UserId>(this.tId, "tId");
            _ds.Display(this.appId, "appId");
            _ds.Display(this.extUuid, "extUuid");
            _ds.Display(this.pid, "pid");
            _ds.Display(this.dataKey, "dataKey");
            _ds.Display(this.dataValue, "dataValue");
            _ds.Display<MidExtComm.ExtCommonRequest>(this.request, "request");
        }
    }
}
