/*
 * Reply message holding an int return code under tag 0 and a message string under tag 1, written,
 * read and displayed in that order.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class UnMuteRoomUserRsp : JceStruct
    {

        /// <summary>
        /// Starts at 0 on a new instance; the class gives no meaning to any particular code.
        /// </summary>
        private int _iRetCode;

        public int iRetCode
        {
            get
            {
                return _iRetCode;
            }
            set
            {
                _iRetCode = value;
            }
        }
        private string _sMsg = "";

        public string sMsg
        {
            get
            {
                return _sMsg;
            }
            set
            {
                _sMsg = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iRetCode, 0);
            _os.Write(this.sMsg, 1, true);
        }
        /// <summary>
        /// Tags 0 and 1 match WriteTo; the message string starts as empty text, not null, before
        /// any read.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iRetCode = _is.Read(this.iRetCode, 0, false);
            this.sMsg = _is.Read(this.sMsg, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iRetCode, "iRetCode");
            _ds.Display(this.sMsg, "sMsg");
        }
    }


}
