/*
 * Returns the outcome of a manager change as a result code and a message under tags 0 and 1.
 * Display prints both.
 */
namespace ZENTERIX
{
    /// <summary>
    /// 管理员修改结果
    /// </summary>
    public sealed class AlterAuditorRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// iRetCode starts at 0, which is not the success value, so an unset response does not look
        /// successful.
        /// </summary>
        private int _iRetCode = 0;
        private string _sMsg = "";

        /// <summary>
        /// 是否修改成功，200为成功，其它失败
        /// </summary>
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

        /// <summary>
        /// 结果描述
        /// </summary>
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
        /// <summary>
        /// The code goes under tag 0, and the message string goes under tag 1 with the trailing
        /// true argument.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iRetCode, 0);
            _os.Write(this.sMsg, 1, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iRetCode = _is.Read(this.iRetCode, 0, false);
            this.sMsg = _is.Read(this.sMsg, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iRetCode, "iRetCode");
            _ds.Display(this.sMsg, "sMsg");
        }

    }
}
