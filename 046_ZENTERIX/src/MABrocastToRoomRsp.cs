/*
 * Wraps a single message string at tag 0 as the reply to a room relay request. Write, read and
 * display each cover that one field.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class MABrocastToRoomRsp : JceStruct
    {
        public MABrocastToRoomRsp()
        {
        }

        /// <summary>
        /// The message starts as an empty string, so WriteTo has a non-null value for tag 0 even
        /// when nothing was set.
        /// </summary>
        private string _sMessage = "";

        /// <summary>
        /// 属性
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


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
        }
    }
}
