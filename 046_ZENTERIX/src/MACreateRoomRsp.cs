/*
 * Returns a room id at tag 0 and a message string at tag 1. Writing, reading and display cover
 * both in the same order.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class MACreateRoomRsp : JceStruct
    {
        public MACreateRoomRsp()
        {
        }

        /// <summary>
        /// The room id starts at zero and the message as an empty string, so a response built
        /// without assignments still passes both values to their Write calls.
        /// </summary>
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
            _os.Write(this.lRoomId, 0);
            _os.Write(this.sMessage, 1, false);
        }

        /// <summary>
        /// Each read passes the current value and false, and the result is assigned back through
        /// the setter.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lRoomId = _is.Read(this.lRoomId, 0, false);
            this.sMessage = _is.Read(this.sMessage, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lRoomId, "lRoomId");
            _ds.Display(this.sMessage, "sMessage");
        }
    }
}
