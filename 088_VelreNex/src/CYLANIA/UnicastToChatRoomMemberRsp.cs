/*
 * Holds one message string that is written and read under Jce tag 0 as a field that is not
 * required, and Display prints it with its field name.
 */
using Wup.Jce;

namespace CYLANIA
{
    public sealed class UnicastToChatRoomMemberRsp : JceStruct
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
        /// Starts as an empty string rather than null, so a fresh instance carries an empty
        /// message.
        /// </summary>
        private string _sMessage = "";
    }

}
