/*
 * Carries the reply to a room mode change as a Jce struct whose only field is a message string at
 * tag 0.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ModifyMeetingRoomModeRsp : JceStruct
    {
        private string _sMessage = "";

        /// <summary>
        /// 相应消息提示
        /// </summary>
        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sMessage, 0, false);
        }

        /// <summary>
        /// Reading tag 0 as optional keeps the existing message, empty by default, when the tag is
        /// absent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sMessage = _is.Read(sMessage, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
        }
    }
}
