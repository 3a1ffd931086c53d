/*
 * Defines the request and response payloads for a common query call. Each is a JceStruct: WriteTo
 * serializes its fields to numbered tags, ReadFrom rebuilds them from the same tags, and Display
 * renders them as indented text. A caller fills CommonQueryReq and writes it to a JceOutputStream,
 * and a peer reads those tags back; CommonQueryResp travels the same way in the other direction.
 * Both types carry functionType as a plain string. The request's paramJson and the response's
 * responseJson hold their payloads as JSON text that these types never parse.
 */
using System.Text;

namespace MidExtCommonQuery
{
    /// <summary>
    /// Request payload. tId and request are nested structs that stay null until set or read. The
    /// string fields start as empty strings, so an untouched instance holds no null strings, and
    /// pid starts at 0.
    /// </summary>
    public sealed class CommonQueryReq : Wup.Jce.JceStruct
    {
        public ZENTERIX.UserId tId
        {
            get;
            set;
        }

        public MidExtComm.ExtCommonRequest request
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

        private long _pid;
        public long pid
        {
            get
            {
                return _pid;
            }
            set
            {
                _pid = value;
            }
        }

        private string _functionType = "";
        public string functionType
        {
            get
            {
                return _functionType;
            }
            set
            {
                _functionType = value;
            }
        }

        private string _paramJson = "";
        public string paramJson
        {
            get
            {
                return _paramJson;
            }
            set
            {
                _paramJson = value;
            }
        }

        /// <summary>
        /// Writes tags 0 to 6 in ascending order. On the wire the tag numbers, not the property
        /// names, identify each field, so renumbering a field here breaks any peer that still reads
        /// the old numbers. ReadFrom and Display must change in step.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.request, 1);
            _os.Write(appId, 2, true);
            _os.Write(extUuid, 3, true);
            _os.Write(pid, 4);
            _os.Write(functionType, 5, true);
            _os.Write(paramJson, 6, true);
        }

        /// <summary>
        /// Every tag is read with the required flag false, so each field is optional on input. The
        /// current value is passed in and the result is assigned back, so a tag missing from the
        /// stream leaves that property as it was, for example pid stays 0 on a new instance. The
        /// two struct reads return an object that is cast to its type.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId)_is.Read(this.tId, 0, false);
            this.request = (MidExtComm.ExtCommonRequest)_is.Read(this.request, 1, false);
            this.appId = _is.Read(appId, 2, false);
            this.extUuid = _is.Read(extUuid, 3, false);
            this.pid = _is.Read(pid, 4, false);
            this.functionType = _is.Read(functionType, 5, false);
            this.paramJson = _is.Read(paramJson, 6, false);
        }

        /// <summary>
        /// Hands each field to a JceDisplayer bound to the caller's StringBuilder and nesting
        /// level, in the same order as the tags. The nested structs are rendered through the
        /// displayer as well.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.request, "request");
            _ds.Display(this.appId, "appId");
            _ds.Display(this.extUuid, "extUuid");
            _ds.Display(this.pid, "pid");
            _ds.Display(this.functionType, "functionType");
            _ds.Display(this.paramJson, "paramJson");
        }
    }

    /// <summary>
    /// Response payload. response is a nested struct that stays null until set or read, while
    /// functionType and responseJson start empty.
    /// </summary>
    public sealed class CommonQueryResp : Wup.Jce.JceStruct
    {
        public MidExtComm.ExtCommonResponse response
        {
            get;
            set;
        }

        private string _functionType = "";
        public string functionType
        {
            get
            {
                return _functionType;
            }
            set
            {
                _functionType = value;
            }
        }

        private string _responseJson = "";
        public string responseJson
        {
            get
            {
                return _responseJson;
            }
            set
            {
                _responseJson = value;
            }
        }

        /// <summary>
        /// Tag 0 is the nested response struct and tags 1 and 2 are the two strings. ReadFrom and
        /// Display below follow the same numbering, and ReadFrom casts tag 0 back to
        /// ExtCommonResponse.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(response, 0);
            _os.Write(functionType, 1, true);
            _os.Write(responseJson, 2, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.response = (MidExtComm.ExtCommonResponse)_is.Read(this.response, 0, false);
            this.functionType = _is.Read(functionType, 1, false);
            this.responseJson = _is.Read(responseJson, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.response, "response");
            _ds.Display(this.functionType, "functionType");
            _ds.Display(this.responseJson, "responseJson");
        }
    }

}
