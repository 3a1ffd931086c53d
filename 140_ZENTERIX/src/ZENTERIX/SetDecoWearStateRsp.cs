/*
 * Carries the reply to the decoration wear request: a status code at tag 0 and a message string at
 * tag 1, written and read in that order and shown by Display.
 */
using System;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class SetDecoWearStateRsp : JceStruct
    {
        private Int32 _iCode = 0;

        /// <summary>
        /// 返回码 0--成功
        /// </summary>
        public Int32 iCode
        {
            get { return _iCode; }
            set { _iCode = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so a reply built without a message still has
        /// a string to write at tag 1 and to show.
        /// </summary>
        private String _sMsg = "";

        /// <summary>
        /// 返回信息，用于返回报错信息
        /// </summary>
        public String sMsg
        {
            get { return _sMsg; }
            set { _sMsg = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(_iCode, 0);
            _os.Write(_sMsg, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            _iCode = _is.Read(_iCode, 0, false);
            _sMsg = _is.Read(_sMsg, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_iCode, "iCode");
            _ds.Display(_sMsg, "sMsg");
        }
    }
}
