/*
 * Response to a chat send: an int status code under tag 0, a nested MessageNotice under tag 1 and
 * a toast string under tag 2. The three overrides handle the fields in that tag order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    /// <summary>
    /// 发送公屏消息返回值
    /// </summary>
    public sealed class SendMessageRsp : Wup.Jce.JceStruct
    {
        #region 变量
        /// <summary>
        /// Defaults to 0, which the property comment lists as the success code. A response read
        /// into a new instance without tag 0 therefore reports success.
        /// </summary>
        private int _iStatus;
        /// <summary>
        /// 返回状态码
        /// 0 处理OK
        /// -1 殿堂级氪金贵族单一发送不能超过9.99万
        /// -2 殿堂级氪金8K臻藏版贵族单一发送不能超过99.99万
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
        /// 消息展现内容
        /// </summary>
        public MessageNotice tNotice { get; set; }
        /// <summary>
        /// 发送消息失败toast
        /// </summary>
        private string _sToast = "";
        /// <summary>
        /// 发送消息失败toast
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

        #endregion
        #region 属性
        #endregion
        #region 函数
        /// <summary>
        /// Only sToast uses the extra true argument. tNotice has no initializer, so it is null on a
        /// new instance until set or read from tag 1.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iStatus, 0);
            _os.Write(this.tNotice, 1);
            _os.Write(this.sToast, 2, true);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iStatus = _is.Read(this.iStatus, 0, false);
            this.tNotice = _is.Read<MessageNotice>(this.tNotice, 1, false);
            this.sToast = _is.Read(this.sToast, 2, false);
        }
        public override void Display(StringBuilder _os, int _level) 
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iStatus, "iStatus");
            _ds.Display(this.tNotice, "tNotice");
            _ds.Display(this.sToast, "sToast");
        }
        #endregion
    }
}
