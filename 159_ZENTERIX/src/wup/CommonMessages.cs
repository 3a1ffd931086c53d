/*
 * Defines three JCE structs. CommonRequest holds version, context, uid, token and token type.
 * CommonResponse holds version, context, a result code and a message. BalanceRsp nests a
 * CommonResponse at tag 0 and a balance string at tag 1. Each one writes its fields in tag order,
 * reads them back under the same tags, and prints them by name.
 */
using System.Text;
using Wup.Jce;

namespace wup
{
    public sealed class BalanceRsp : JceStruct
    {
        /// <summary>
        /// Has no initializer, so it stays null unless read or assigned, whereas the string fields
        /// start as empty strings.
        /// </summary>
        public CommonResponse commonResponse { get; set; }
        /// <summary>
        /// The balance is carried as text, not as a number.
        /// </summary>
        public string useableBalance { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)commonResponse, 0);
            _os.Write(useableBalance, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            commonResponse = (CommonResponse)_is.Read<CommonResponse>(commonResponse, 0, false);
            // Unlike the nested response at tag 0, this field is read with true as the third
            // argument, as is every field of CommonRequest and CommonResponse.
            useableBalance = _is.Read(useableBalance, 1, true);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var displayer = new JceDisplayer(_os, _level);
            displayer.Display<CommonResponse>(commonResponse, "commonResponse");
            displayer.Display(useableBalance, "useableBalance");
        }
    }

    public sealed class CommonRequest : JceStruct
    {
        public string version { get; set; } = "";
        public string context { get; set; } = "";
        public long uid { get; set; }
        public string token { get; set; } = "";
        public int tokenType { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(version, 0, false);
            _os.Write(context, 1, false);
            _os.Write(uid, 2);
            _os.Write(token, 3, false);
            _os.Write(tokenType, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current property value along with its tag, and WriteTo and
            // ReadFrom must keep the same tag for each field.
            version = _is.Read(version, 0, true);
            context = _is.Read(context, 1, true);
            uid = _is.Read(uid, 2, true);
            token = _is.Read(token, 3, true);
            tokenType = _is.Read(tokenType, 4, true);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var displayer = new JceDisplayer(_os, _level);
            displayer.Display(version, "version");
            displayer.Display(context, "context");
            displayer.Display(uid, "uid");
            displayer.Display(token, "token");
            displayer.Display(tokenType, "tokenType");
        }
    }

    public sealed class CommonResponse : JceStruct
    {
        public string version { get; set; } = "";
        public string context { get; set; } = "";
        public int code { get; set; }
        public string message { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(version, 0, false);
            _os.Write(context, 1, false);
            _os.Write(code, 2);
            _os.Write(message, 3, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            version = _is.Read(version, 0, true);
            context = _is.Read(context, 1, true);
            code = _is.Read(code, 2, true);
            message = _is.Read(message, 3, true);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var displayer = new JceDisplayer(_os, _level);
            displayer.Display(version, "version");
            displayer.Display(context, "context");
            displayer.Display(code, "code");
            displayer.Display(message, "message");
        }
    }
}
