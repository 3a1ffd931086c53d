/*
 * Request message in the Wup.Jce tagged format that carries a UserId, three strings, a long uid, a
 * jwt string and an EbsRequestV2 body. WriteTo and ReadFrom walk the seven properties with tags 0
 * through 6, and Display prints them under their property names. The tag numbers, not the order of
 * the properties in the class, decide where each value sits on the wire.
 */
using System.Text;

namespace ZENTERIX
{
    public sealed class RouteEBSV2Req : Wup.Jce.JceStruct
    {
        public UserId tId { get; set; }

        public string appId
        {
           get
           {
               return _appId;
           }
           set
           {
               _appId = value;
           }

        }
        /// <summary>
        /// The string fields start as empty strings, and on a freshly created object that is the
        /// value they keep when ReadFrom finds no tag for them.
        /// </summary>
        private string _appId = "";

        public string extUuid
        {
           get
           {
               return _extUuid;
           }
           set
           {
               _extUuid = value;
           }

        }
        private string _extUuid = "";

        public string extVersion
        {
           get
           {
               return _extVersion;
           }
           set
           {
               _extVersion = value;
           }

        }
        private string _extVersion = "";

        public long uid
        {
           get
           {
               return _uid;
           }
           set
           {
               _uid = value;
           }

        }
        private long _uid = 0;

        public string jwt
        {
           get
           {
               return _jwt;
           }
           set
           {
               _jwt = value;
           }

        }
        private string _jwt = "";

        public EbsRequestV2 ebsRequest { get; set; }

        /// <summary>
        /// These tags must match ReadFrom and the peer's layout. Renumbering a tag makes old and
        /// new readers load the wrong field or fall back to defaults.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(appId, 1);
            _os.Write(extUuid, 2);
            _os.Write(extVersion, 3);
            _os.Write(uid, 4);
            _os.Write(jwt, 5);
            _os.Write(ebsRequest, 6);
        }

        /// <summary>
        /// Each Read gets the current value as its fallback. Because required is false, an absent
        /// tag leaves that property unchanged instead of raising an error.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            appId = _is.Read(appId, 1, false);
            extUuid = _is.Read(extUuid, 2, false);
            extVersion = _is.Read(extVersion, 3, false);
            uid = _is.Read(uid, 4, false);
            jwt = _is.Read(jwt, 5, false);
            ebsRequest = (EbsRequestV2)_is.Read(ebsRequest, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(appId, "appId");
            _ds.Display(extUuid, "extUuid");
            _ds.Display(extVersion, "extVersion");
            _ds.Display(uid, "uid");
            _ds.Display(jwt, "jwt");
            _ds.Display(ebsRequest, "ebsRequest");
        }

    }

}
