/*
 * Carries an int return code and a message string as a Jce structure under tags 0 and 1. ReadFrom
 * reads both fields as not required, and Display dumps them by name.
 */
#nullable disable
namespace ZENTERIX
{
    using Wup.Jce;
    using System.Text;

    /// <summary>
    /// Summary description for MuteRoomUserRsp.
    /// </summary>
    public sealed class MuteRoomUserRsp : JceStruct
    {
        private int _iRetCode;
        private string _sMsg = "";

        public int iRetCode
        {
            get => _iRetCode;
            set => _iRetCode = value;
        }

        public string sMsg
        {
            get => _sMsg;
            set => _sMsg = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The code goes under tag 0 and the message under tag 1; sMsg defaults to "", so an
            // unset reply writes an empty string.
            _os.Write(iRetCode, 0);
            _os.Write(sMsg, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iRetCode = _is.Read(iRetCode, 0, false);
            sMsg = _is.Read(sMsg, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iRetCode, "iRetCode");
            _ds.Display(sMsg, "sMsg");
        }
    }
}
