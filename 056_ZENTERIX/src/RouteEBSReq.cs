/*
 * Packs a routed call into the Jce tagged format: a nested UserId, the strings appId, extUuid,
 * extVersion and jwt, a long uid and a nested EbsRequest, under tags 0 to 6. WriteTo writes them
 * in tag order, ReadFrom reads the same tags back as optional fields, and Display prints them by
 * name. The two nested structs start null and the strings start empty. Every property is read and
 * written independently, so no call order is needed beyond setting fields before WriteTo.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class RouteEBSReq : JceStruct
    {
        private UserId _tId;
        private string _appId = "";
        private string _extUuid = "";
        private string _extVersion = "";
        private long _uid;
        private string _jwt = "";
        /// <summary>
        /// Starts null and is written last, at tag 6, through the struct overload.
        /// </summary>
        private EbsRequest _ebsRequest;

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

        public string extVersion
        {
            get { return this._extVersion; }
            set { this._extVersion = value; }
        }

        public long uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        public string jwt
        {
            get { return this._jwt; }
            set { this._jwt = value; }
        }

        public EbsRequest ebsRequest
        {
            get { return this._ebsRequest; }
            set { this._ebsRequest = value; }
        }

        /// <summary>
        /// Tag order is 0 to 6; a tag number must match its ReadFrom counterpart, or jwt at tag 5,
        /// for example, would be decoded into another field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.appId, 1, false);
            _os.Write(this.extUuid, 2, false);
            _os.Write(this.extVersion, 3, false);
            _os.Write(this.uid, 4);
            _os.Write(this.jwt, 5, false);
            _os.Write((JceStruct)this.ebsRequest, 6);
        }

        /// <summary>
        /// Each Read passes the current value as fallback and false as the required flag, so a
        /// message holding only tags 0 and 6 leaves the four strings at "" and uid at 0 on a fresh
        /// object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.appId = _is.Read(this.appId, 1, false);
            this.extUuid = _is.Read(this.extUuid, 2, false);
            this.extVersion = _is.Read(this.extVersion, 3, false);
            this.uid = _is.Read(this.uid, 4, false);
            this.jwt = _is.Read(this.jwt, 5, false);
            this.ebsRequest = (EbsRequest)_is.Read<EbsRequest>(this.ebsRequest, 6, false);
        }

        /// <summary>
        /// Prints all seven fields in tag order, including the jwt string as it stands.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<UserId>(this.tId, "tId");
            displayer.Display(this.appId, "appId");
            displayer.Display(this.extUuid, "extUuid");
            displayer.Display(this.extVersion, "extVersion");
            displayer.Display(this.uid, "uid");
            displayer.Display(this.jwt, "jwt");
            displayer.Display<EbsRequest>(this.ebsRequest, "ebsRequest");
        }
    }
}
