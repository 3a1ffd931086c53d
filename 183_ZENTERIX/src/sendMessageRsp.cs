/*
 * Returns the outcome of sending a message: a status code at tag 0, an optional MessageNotice at
 * tag 1 and a toast string at tag 2. These are written, read and displayed in that tag order.
 */
namespace ZENTERIX
{

    /// <summary>
    /// 发送消息返回
    ///</summary>
    public sealed class SendMessageRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 请求状态 (0-成功 1-系统问题 2-失败)
        /// </summary>
        public int iStatus
        {
            get
            {
                return _iStatus;
            }
            set
            {
                _iStatus = value;
            }
        }
        /// <summary>
        /// According to its summary, the status is 0 for success, 1 for a system problem and 2 for
        /// failure. It is 0 on a new object and stays 0 if tag 0 is missing from the stream, which
        /// that scheme reads as success.
        /// </summary>
        private int _iStatus;

        /// <summary>
        /// 发送失败后系统帮发！此时具体的发送消息详情
        /// </summary>
        public MessageNotice? tNotice { get; set; }

        /// <summary>
        /// 提示
        /// </summary>
        public string sToast
        {
            get
            {
                return _sToast;
            }
            set
            {
                _sToast = value;
            }
        }
        private string _sToast = "";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iStatus, 0);
            _os.Write(tNotice, 1);
            _os.Write(sToast, 2, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iStatus = _is.Read(iStatus, 0, false);
            tNotice = (MessageNotice?)_is.Read(tNotice, 1, false);
            sToast = _is.Read(sToast, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(iStatus, "iStatus");
            _ds.Display(tNotice, "tNotice");
            _ds.Display(sToast, "sToast");
        }
    }
}
