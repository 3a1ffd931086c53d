/*
 * Holds one message string and carries it through Jce encoding: WriteTo stores it under tag 0,
 * ReadFrom loads it from tag 0 without requiring it, and Display prints it next to its field name.
 */
using Wup.Jce;

namespace CYLANIA
{
    public sealed class LeaveChatRoomRsp : JceStruct
    {
        public string sMessage
        {
            get
            {
                return _sMessage;
            }
            set
            {
                _sMessage = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(sMessage, "sMessage");
        }

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string _sMessage = "";
    }

}
