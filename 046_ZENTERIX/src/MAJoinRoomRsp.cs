/*
 * Returns a message string at tag 0 and a stream name at tag 1. Both are written, read and printed
 * in that order.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class MAJoinRoomRsp : JceStruct
    {
        public MAJoinRoomRsp()
        {
        }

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

        /// <summary>
        /// Both strings start empty rather than null, so the two Write calls never receive null
        /// unless a caller assigns it.
        /// </summary>
        private string _sStreamName = "";

        /// <summary>
        /// 属性
        /// </summary>
        public string sStreamName
        {
            get
            {
                return _sStreamName;
            }
            set
            {
                _sStreamName = value;
            }
        }


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, false);
            _os.Write(this.sStreamName, 1, false);
        }

        /// <summary>
        /// ReadFrom assigns through the setters in tag order, the message first and then the stream
        /// name.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            this.sStreamName = _is.Read(this.sStreamName, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
            _ds.Display(this.sStreamName, "sStreamName");
        }
    }
}
