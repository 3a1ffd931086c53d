/*
 * Response to the emoticon request, carrying a message text under tag 0 and a nested
 * ExpressionEmoticonNotice under tag 1. The three overrides serialize, deserialize and print these
 * two fields in that order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    /// <summary>
    /// 发送表情请求返回值
    /// </summary>
    public sealed class SendExpressionEmoticonRsp : Wup.Jce.JceStruct
    {
        #region 变量
        /// <summary>
        /// (必选字段) 移动端使用的消息文本
        /// </summary>
        private string _sMessage = "";
        /// <summary>
        /// (必选字段) 特殊文本信息
        /// </summary>
        public ExpressionEmoticonNotice tResult { get; set; }
        #endregion
        #region 属性
        /// <summary>
        /// <para>(必选字段) 移动端使用的消息文本</para>
        /// </summary>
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

        #endregion
        #region 函数
        /// <summary>
        /// The string field takes the extra true argument. tResult has no initializer, so on a new
        /// instance it is null until ReadFrom fills it from tag 1 or a caller sets it.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, true);
            _os.Write(this.tResult, 1);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            this.tResult = _is.Read<ExpressionEmoticonNotice>(this.tResult, 1, false);
        }
        public override void Display(StringBuilder _os, int _level) 
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
            _ds.Display(this.tResult, "tResult");
        }
        #endregion
    }
}
