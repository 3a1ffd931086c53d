/*
 * Defines a generic request envelope, a generic response envelope, and a balance response that
 * embeds the response envelope at tag 0. CommonRequest and CommonResponse read every tag as
 * required, so decoding fails when any of their fields is missing. BalanceRsp reads its envelope
 * as optional but its balance string as required.
 */
using System.Text;
using Wup.Jce;

namespace wup
{
    public sealed class CommonRequest : JceStruct
    {
        private string _version = "";
        public string version
        {
            get { return _version; }
            set { _version = value;}
        }

        private string _context = "";
        public string context 
        { 
            get { return _context; } 
            set { _context = value;} 
        }

        private long _uid = 0;
        public long uid 
        { 
            get { return _uid; } 
            set { _uid = value;} 
        }

        private string _token = "";
        public string token
        { 
            get { return _token; } 
            set { _token = value;} 
        }

        /// <summary>
        /// tokenType is an int whose values this type does not interpret.
        /// </summary>
        private int _tokenType = 0;
        public int tokenType 
        { 
            get { return _tokenType; } 
            set { _tokenType = value;} 
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(version, 0, true);
            _os.Write(context, 1, true);
            _os.Write(uid, 2);
            _os.Write(token, 3, true);
            _os.Write(tokenType, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The true flag makes each tag mandatory. A stream that omits, say, tag 4 raises an
            // error instead of leaving tokenType at its default.
            version = _is.Read(version, 0, true);
            context = _is.Read(context, 1, true);
            uid = _is.Read(uid, 2, true);
            token = _is.Read(token, 3, true);
            tokenType = _is.Read(tokenType, 4, true);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(version, "version");
            _ds.Display(context, "context");
            _ds.Display(uid, "uid");
            _ds.Display(token, "token");
            _ds.Display(tokenType, "tokenType");
        }
    }

    public sealed class CommonResponse : JceStruct
    {
        private string _version = "";
        public string version
        {
            get { return _version; }
            set { _version = value;}
        }
        private string _context = "";
        public string context 
        { 
            get { return _context; } 
            set { _context = value;} 
        }

        /// <summary>
        /// code is a plain int at tag 2; this type does not classify its values as success or
        /// failure.
        /// </summary>
        private int _code = 0;
        public int code 
        { 
            get { return _code; } 
            set { _code = value;} 
        }
        private string _message = "";
        public string message 
        { 
            get { return _message; } 
            set { _message = value;} 
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(version, 0, true);
            _os.Write(context, 1, true);
            _os.Write(code, 2);
            _os.Write(message, 3, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Same strict reading as CommonRequest: all four tags, 0 to 3, must be present for the
            // response to decode.
            version = _is.Read(version, 0, true);
            context = _is.Read(context, 1, true);
            code = _is.Read(code, 2, true);
            message = _is.Read(message, 3, true);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(version, "version");
            _ds.Display(context, "context");
            _ds.Display(code, "code");
            _ds.Display(message, "message");
        }
    }

    public sealed class BalanceRsp : JceStruct
    {
        /// <summary>
        /// Auto-property with no initializer, so it is null until it is assigned or read.
        /// </summary>
        public CommonResponse commonResponse {get;set;}
        /// <summary>
        /// The balance is carried as a string, and this type does no numeric parsing of it.
        /// </summary>
        private string _useableBalance = "";
        public string useableBalance 
        { 
            get { return _useableBalance; } 
            set { _useableBalance = value;} 
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The envelope is written first at tag 0 and the balance at tag 1, matching ReadFrom.
            _os.Write(commonResponse, 0);
            _os.Write(useableBalance, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // An absent envelope leaves commonResponse unchanged. Once the envelope is present,
            // decoding it applies CommonResponse's strict required reads.
            commonResponse = _is.Read(commonResponse, 0, false);
            // Required read: a payload without tag 1 fails even when the envelope decoded.
            useableBalance = _is.Read(useableBalance, 1, true);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(commonResponse, "commonResponse");
            _ds.Display(useableBalance, "useableBalance");
        }
    }
}
