/*
 * Holds the result of a meeting authentication call as a Jce struct: a result code, a message
 * string and a password string, written and read at tags 0, 1 and 2.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MeetingAuthRsp : JceStruct
    {
        /// <summary>
        /// A new instance starts at 0, the success code, and ReadFrom keeps that value when tag 0
        /// is missing from the stream.
        /// </summary>
        private int _iResult;
        private string _sMessage = "";
        private string _sPassword = "";

        /// <summary>
        /// 返回码，0成功
        /// </summary>
        public int iResult
        {
            get { return _iResult; }
            set { _iResult = value; }
        }

        /// <summary>
        /// 若失败，相应消息提示
        /// </summary>
        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }

        /// <summary>
        /// 用于swp2p agent鉴权的口令
        /// </summary>
        public string sPassword
        {
            get { return _sPassword; }
            set { _sPassword = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iResult, 0);
            _os.Write(sMessage, 1, false);
            _os.Write(sPassword, 2, false);
        }

        /// <summary>
        /// Reads in the same tag order that WriteTo uses, so changing a tag on one side alone
        /// breaks round trips.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iResult = _is.Read(iResult, 0, false);
            sMessage = _is.Read(sMessage, 1, false);
            sPassword = _is.Read(sPassword, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iResult, "iResult");
            _ds.Display(sMessage, "sMessage");
            _ds.Display(sPassword, "sPassword");
        }
    }
}
