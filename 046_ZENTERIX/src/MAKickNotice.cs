/*
 * Announces a kick with a room id, an int code, a message string and a uid at tags 0 to 3,
 * serialized and printed in that order. Unlike the request types here, it carries no UserId and so
 * has no nested structure to read.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class MAKickNotice : JceStruct
    {
        public MAKickNotice()
        {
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

        /// <summary>
        /// iCode is a plain int, and this class defines and checks no values for it.
        /// </summary>
        private int _iCode = default(int);

        /// <summary>
        /// 属性
        /// </summary>
        public int iCode
        {
            get
            {
                return _iCode;
            }
            set
            {
                _iCode = value;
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

        /// <summary>
        /// lUid is a 64-bit long at tag 3, the same type as the room id at tag 0. Swapping their
        /// tags would still compile while sending each value in the other's place.
        /// </summary>
        private long _lUid = default(long);

        /// <summary>
        /// 属性
        /// </summary>
        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lRoomId, 0);
            _os.Write(this.iCode, 1);
            _os.Write(this.sMessage, 2, false);
            _os.Write(this.lUid, 3);
        }

        /// <summary>
        /// Each property is read with its current value and false, and the result is assigned
        /// through the setter.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lRoomId = _is.Read(this.lRoomId, 0, false);
            this.iCode = _is.Read(this.iCode, 1, false);
            this.sMessage = _is.Read(this.sMessage, 2, false);
            this.lUid = _is.Read(this.lUid, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lRoomId, "lRoomId");
            _ds.Display(this.iCode, "iCode");
            _ds.Display(this.sMessage, "sMessage");
            _ds.Display(this.lUid, "lUid");
        }
    }
}
