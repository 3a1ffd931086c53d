/*
 * Holds a ban-service response header made of three integer results and two text fields, and moves
 * it through the Jce tagged format. WriteTo writes the fields under tags 0 to 4 in declaration
 * order. ReadFrom reads the same tags back into the properties, and Display prints each field
 * under its name. The tag numbers are the wire contract, so WriteTo and ReadFrom must keep
 * identical numbering.
 */
using System.Text;
using Wup.Jce;
namespace RALVAZA
{
    public sealed class BanResponseHeader : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Numbers start at zero and strings at empty, so a new header, or one read from a sparse
        /// stream, has defined values rather than nulls.
        /// </summary>
        private int _signResult = 0;
        public int signResult
        {
            get
            {
                return _signResult;
            }
            set
            {
                _signResult = value;
            }
        }
        private int _ipResult = 0;
        public int ipResult
        {
            get
            {
                return _ipResult;
            }
            set
            {
                _ipResult = value;
            }
        }
        private int _returnCode = 0;
        public int returnCode
        {
            get
            {
                return _returnCode;
            }
            set
            {
                _returnCode = value;
            }
        }
        private string _message = "";
        public string message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
            }
        }
        private string _description = "";
        public string description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(signResult, 0);
            _os.Write(ipResult, 1);
            _os.Write(returnCode, 2);
            _os.Write(message, 3, false);
            _os.Write(description, 4, false);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each read passes the current value as its default and marks the tag as not required.
            // A stream lacking tag 1, for example, leaves ipResult at whatever it held before the
            // call.
            signResult = _is.Read(signResult, 0, false);
            ipResult = _is.Read(ipResult, 1, false);
            returnCode = _is.Read(returnCode, 2, false);
            message = _is.Read(message, 3, false);
            description = _is.Read(description, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var displayer = new Wup.Jce.JceDisplayer(_os, _level);
            displayer.Display(signResult, "signResult");
            displayer.Display(ipResult, "ipResult");
            displayer.Display(returnCode, "returnCode");
            displayer.Display(message, "message");
            displayer.Display(description, "description");
        }
    }
}
