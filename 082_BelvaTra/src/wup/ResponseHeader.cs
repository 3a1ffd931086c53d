/*
 * Header nested at tag 0 in GetQRCodeUrlResp and QRCodePollingResp. It holds uri, version,
 * context, returnCode, message, description, currentTime and extParam as JCE tags 0 to 7. Tags 0
 * to 3 are read as required and tags 4 to 7 as optional. Display prints all eight fields in tag
 * order.
 */
using System.Text;
using Wup.Jce;
#nullable disable

namespace wup
{
    public sealed class ResponseHeader : JceStruct
    {
        /// <summary>
        /// All five string backing fields start as "", so an optional string tag that is absent
        /// leaves "".
        /// </summary>
        private string _version = "";

        private string _context = "";

        private string _message = "";

        private string _description = "";

        private string _extParam = "";

        /// <summary>
        /// uri and returnCode start at 0 and currentTime starts at 0L until they are read or
        /// assigned.
        /// </summary>
        private int _uri;

        private int _returnCode;

        private long _currentTime;
        public int uri
        {
            set
            {
                this._uri = value;
            }
            get
            {
                return this._uri;
            }
        }

        public string version
        {
            set
            {
                this._version = value;
            }
            get
            {
                return this._version;
            }
        }

        public string context
        {
            set
            {
                this._context = value;
            }
            get
            {
                return this._context;
            }
        }

        public int returnCode
        {
            set
            {
                this._returnCode = value;
            }
            get
            {
                return this._returnCode;
            }
        }

        public string message
        {
            set
            {
                this._message = value;
            }
            get
            {
                return this._message;
            }
        }

        public string description
        {
            set
            {
                this._description = value;
            }
            get
            {
                return this._description;
            }
        }

        public long currentTime
        {
            set
            {
                this._currentTime = value;
            }
            get
            {
                return this._currentTime;
            }
        }

        public string extParam
        {
            set
            {
                this._extParam = value;
            }
            get
            {
                return this._extParam;
            }
        }

        /// <summary>
        /// Tags follow the order uri, version, context, returnCode, message, description,
        /// currentTime, extParam, which is not the order the properties are declared in. Keep these
        /// numbers in step with ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(uri, 0);
            _os.Write(version, 1, true);
            _os.Write(context, 2, true);
            _os.Write(returnCode, 3);
            _os.Write(message, 4, true);
            _os.Write(description, 5, true);
            _os.Write(currentTime, 6);
            _os.Write(extParam, 7, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // uri, version, context and returnCode are read as required, so the stream treats a
            // header lacking any of tags 0 to 3 as invalid.
            uri = _is.Read(uri, 0, true);
            version = _is.Read(version, 1, true);
            context = _is.Read(context, 2, true);
            returnCode = _is.Read(returnCode, 3, true);
            // message through extParam are read as not required, so an absent tag keeps the
            // current value, "" or 0.
            message = _is.Read(message, 4, false);
            description = _is.Read(description, 5, false);
            currentTime = _is.Read(currentTime, 6, false);
            extParam = _is.Read(extParam, 7, false);
        }

        /// <summary>
        /// Prints the fields in tag order, each labelled with its property name.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ods = new JceDisplayer(_os, _level);
            _ods.Display(uri, "uri");
            _ods.Display(version, "version");
            _ods.Display(context, "context");
            _ods.Display(returnCode, "returnCode");
            _ods.Display(message, "message");
            _ods.Display(description, "description");
            _ods.Display(currentTime, "currentTime");
            _ods.Display(extParam, "extParam");
        }

    }
}
