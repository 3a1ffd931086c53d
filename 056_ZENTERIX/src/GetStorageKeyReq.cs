/*
 * Sends a lookup request for one string key: a nested UserId, appId, extUuid, a long pid and
 * dataKey, under Jce tags 0 to 4. WriteTo and ReadFrom pair each property with the same tag, and
 * Display prints them in tag order. String fields start as "" and tId starts null.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class GetStorageKeyReq : JceStruct
    {
        private UserId _tId;
        private string _appId = "";
        private string _extUuid = "";
        private long _pid;
        /// <summary>
        /// The key being asked for travels as the last tag, 4.
        /// </summary>
        private string _dataKey = "";

        public UserId tId
        {
            get { return this._tId; }
            set { this._tId = value; }
        }

        public string appId
        {
            get { return this._appId; }
            set { this._appId = value; }
        }

        public string extUuid
        {
            get { return this._extUuid; }
            set { this._extUuid = value; }
        }

        public long pid
        {
            get { return this._pid; }
            set { this._pid = value; }
        }

        public string dataKey
        {
            get { return this._dataKey; }
            set { this._dataKey = value; }
        }

        /// <summary>
        /// Writes tags 0 to 4 in order; a tag changed here must also change in ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.appId, 1, false);
            _os.Write(this.extUuid, 2, false);
            _os.Write(this.pid, 3);
            _os.Write(this.dataKey, 4, false);
        }

        /// <summary>
        /// Reads every tag as optional with the current value as fallback, so a message without tag
        /// 4 leaves dataKey at "" on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.appId = _is.Read(this.appId, 1, false);
            this.extUuid = _is.Read(this.extUuid, 2, false);
            this.pid = _is.Read(this.pid, 3, false);
            this.dataKey = _is.Read(this.dataKey, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<UserId>(this.tId, "tId");
            displayer.Display(this.appId, "appId");
            displayer.Display(this.extUuid, "extUuid");
            displayer.Display(this.pid, "pid");
            displayer.Display(this.dataKey, "dataKey");
        }
    }
}
