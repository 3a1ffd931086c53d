/*
 * Returns a message string and a room id at tags 0 and 1. WriteTo, ReadFrom and Display cover the
 * same two properties in the same order.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class MAChangeAdminRsp : JceStruct
    {
        public MAChangeAdminRsp()
        {
        }

        /// <summary>
        /// The message starts empty and the room id at zero, so an unset response still passes both
        /// values to their Write calls.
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

        private long _lRoomId = default(long);

        /// <summary>
        /// 属性
        /// </summary>
        public long lRoomId
        {
            get
            {
                return _lRoomId;
            }
            set
            {
                _lRoomId = value;
            }
        }


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, false);
            _os.Write(this.lRoomId, 1);
        }

        /// <summary>
        /// ReadFrom assigns through the setters, so reusing a response object overwrites both
        /// values with what the stream yields.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            this.lRoomId = _is.Read(this.lRoomId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
            _ds.Display(this.lRoomId, "lRoomId");
        }
    }
}
