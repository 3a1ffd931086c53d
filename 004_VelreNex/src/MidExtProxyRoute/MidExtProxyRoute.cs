/*
 * Defines the payloads for a routed EBS call in a first and a V2 form, plus the EbsResponse struct
 * that both forms return. RouteEBSReq and RouteEBSV2Req share one tag layout, tags 0 to 7, and
 * differ only in the type of ebsRequest at tag 6. RouteEBSResp and RouteEBSV2Resp are laid out
 * identically, with a common response at tag 0 and an EbsResponse at tag 1. Every type is a
 * JceStruct whose WriteTo, ReadFrom and Display walk the same tags in the same order. Because of
 * that the pieces nest: writing a route response writes its EbsResponse, which in turn writes its
 * header map, status code and entity.
 */
using System.Collections.Generic;
using System.Text;

namespace MidExtProxyRoute
{
    /// <summary>
    /// Carries a string-to-string header map, a status code and an entity body. statusCode is a
    /// string rather than a number, so any comparison against it is textual. header stays null
    /// until it is set or read, while the two strings start empty.
    /// </summary>
    public sealed class EbsResponse : Wup.Jce.JceStruct
    {
        public Dictionary<string, string> header
        {
            get;
            set;
        }

        private string _statusCode = "";
        public string statusCode
        {
            get
            {
                return _statusCode;
            }
            set
            {
                _statusCode = value;
            }
        }

        private string _entity = "";
        public string entity
        {
            get
            {
                return _entity;
            }
            set
            {
                _entity = value;
            }
        }

        /// <summary>
        /// The header map goes out at tag 0 as one map value, and the two strings follow at tags 1
        /// and 2.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(header, 0);
            _os.Write(statusCode, 1, true);
            _os.Write(entity, 2, true);
        }

        /// <summary>
        /// The map is read back as an object and cast to Dictionary&lt;string, string&gt;. All
        /// three tags are optional, so a stream without tag 0 leaves header at its current value.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.header = (Dictionary<string, string>)_is.Read(this.header, 0, false);
            this.statusCode = _is.Read(this.statusCode, 1, false);
            this.entity = _is.Read(this.entity, 2, false);
        }

        /// <summary>
        /// Renders the map and both strings in tag order at the caller's nesting level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.header, "header");
            _ds.Display(this.statusCode, "statusCode");
            _ds.Display(this.entity, "entity");
        }
    }

    /// <summary>
    /// First-form route request. It carries a tId struct and a numeric uid, strings for app,
    /// extension, version and jwt, the ebsRequest payload and the shared ExtCommonRequest. tId,
    /// ebsRequest and request start as null, the strings start empty and uid starts at 0.
    /// </summary>
    public sealed class RouteEBSReq : Wup.Jce.JceStruct
    {
        public ZENTERIX.UserId tId
        {
            get;
            set;
        }

        private string _appId = "";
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

        private string _extUuid = "";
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

        private string _extVersion = "";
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

        private long _uid;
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

        private string _jwt = "";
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

        public EbsRequest ebsRequest
        {
            get;
            set;
        }

        public MidExtComm.ExtCommonRequest request
        {
            get;
            set;
        }

        /// <summary>
        /// Writes tags 0 to 7 in ascending order. RouteEBSV2Req.WriteTo uses exactly this
        /// numbering, so the two layouts stay alike only if both are edited together. uid is
        /// written as a long at tag 4.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(appId, 1, true);
            _os.Write(extUuid, 2, true);
            _os.Write(extVersion, 3, true);
            _os.Write(uid, 4);
            _os.Write(jwt, 5, true);
            _os.Write(ebsRequest, 6);
            _os.Write(request, 7);
        }

        /// <summary>
        /// Each read is optional and assigns its result back. Tag 6 must be cast to EbsRequest
        /// here, whereas the V2 form casts the same tag to EbsRequestV2. Tag 7 is cast to
        /// ExtCommonRequest.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId)_is.Read(this.tId, 0, false);
            this.appId = _is.Read(appId, 1, false);
            this.extUuid = _is.Read(extUuid, 2, false);
            this.extVersion = _is.Read(extVersion, 3, false);
            this.uid = _is.Read(uid, 4, false);
            this.jwt = _is.Read(jwt, 5, false);
            this.ebsRequest = (EbsRequest)_is.Read(this.ebsRequest, 6, false);
            this.request = (MidExtComm.ExtCommonRequest)_is.Read(this.request, 7, false);
        }

        /// <summary>
        /// Renders all eight fields in tag order, with the nested structs rendered through the
        /// displayer.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.appId, "appId");
            _ds.Display(this.extUuid, "extUuid");
            _ds.Display(this.extVersion, "extVersion");
            _ds.Display(this.uid, "uid");
            _ds.Display(this.jwt, "jwt");
            _ds.Display(this.ebsRequest, "ebsRequest");
            _ds.Display(this.request, "request");
        }
    }

    /// <summary>
    /// First-form route response. It holds the common response at tag 0 and the EbsResponse at tag
    /// 1, and both are null until set or read.
    /// </summary>
    public sealed class RouteEBSResp : Wup.Jce.JceStruct
    {
        public MidExtComm.ExtCommonResponse response
        {
            get;
            set;
        }

        public EbsResponse ebsResponse
        {
            get;
            set;
        }

        /// <summary>
        /// Each nested struct is handed to the output stream at its tag. That struct's own WriteTo
        /// then produces its fields, so an EbsResponse here brings its header map, status code and
        /// entity along.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(response, 0);
            _os.Write(ebsResponse, 1);
        }

        /// <summary>
        /// Both tags are optional. The returned objects are cast back to ExtCommonResponse and
        /// EbsResponse.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.response = (MidExtComm.ExtCommonResponse)_is.Read(this.response, 0, false);
            this.ebsResponse = (EbsResponse)_is.Read(this.ebsResponse, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.response, "response");
            _ds.Display(this.ebsResponse, "ebsResponse");
        }
    }

    /// <summary>
    /// V2 route request with the same fields, defaults and tags as RouteEBSReq. The one difference
    /// is that ebsRequest is an EbsRequestV2, so the two forms agree on every tag except what tag 6
    /// holds.
    /// </summary>
    public sealed class RouteEBSV2Req : Wup.Jce.JceStruct
    {
        public ZENTERIX.UserId tId
        {
            get;
            set;
        }

        private string _appId = "";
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

        private string _extUuid = "";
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

        private string _extVersion = "";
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

        private long _uid;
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

        private string _jwt = "";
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

        public EbsRequestV2 ebsRequest
        {
            get;
            set;
        }

        public MidExtComm.ExtCommonRequest request
        {
            get;
            set;
        }

        /// <summary>
        /// Same tag order and types as RouteEBSReq.WriteTo; only the struct written at tag 6
        /// differs.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(appId, 1, true);
            _os.Write(extUuid, 2, true);
            _os.Write(extVersion, 3, true);
            _os.Write(uid, 4);
            _os.Write(jwt, 5, true);
            _os.Write(ebsRequest, 6);
            _os.Write(request, 7);
        }

        /// <summary>
        /// Mirrors the first form's reads, except that tag 6 is cast to EbsRequestV2. A missing tag
        /// keeps the property's current value.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId)_is.Read(this.tId, 0, false);
            this.appId = _is.Read(appId, 1, false);
            this.extUuid = _is.Read(extUuid, 2, false);
            this.extVersion = _is.Read(extVersion, 3, false);
            this.uid = _is.Read(uid, 4, false);
            this.jwt = _is.Read(jwt, 5, false);
            this.ebsRequest = (EbsRequestV2)_is.Read(this.ebsRequest, 6, false);
            this.request = (MidExtComm.ExtCommonRequest)_is.Read(this.request, 7, false);
        }

        /// <summary>
        /// Renders the eight fields in the same order as the first form.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.appId, "appId");
            _ds.Display(this.extUuid, "extUuid");
            _ds.Display(this.extVersion, "extVersion");
            _ds.Display(this.uid, "uid");
            _ds.Display(this.jwt, "jwt");
            _ds.Display(this.ebsRequest, "ebsRequest");
            _ds.Display(this.request, "request");
        }
    }

    /// <summary>
    /// V2 route response, identical in layout to RouteEBSResp. It still returns the shared
    /// EbsResponse type at tag 1, so both request forms are answered with the same response body.
    /// </summary>
    public sealed class RouteEBSV2Resp : Wup.Jce.JceStruct
    {
        public MidExtComm.ExtCommonResponse response
        {
            get;
            set;
        }

        public EbsResponse ebsResponse
        {
            get;
            set;
        }

        /// <summary>
        /// Tag 0 then tag 1, matching ReadFrom and Display below.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(response, 0);
            _os.Write(ebsResponse, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.response = (MidExtComm.ExtCommonResponse)_is.Read(this.response, 0, false);
            this.ebsResponse = (EbsResponse)_is.Read(this.ebsResponse, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.response, "response");
            _ds.Display(this.ebsResponse, "ebsResponse");
        }
    }

}
