/*
 * Builds a room relay request from a room id, an int uri, a byte payload and a list of uids. The
 * four values are serialized at tags 0 to 3 and printed in that order.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    ///<summary>
    /// 多人房间中转协议 
    /// Options:			
    /// 可自定义协议, 系统决定是否群发
    ///</summary> 
    public sealed class MABrocastToRoomReq : JceStruct
    {

        public MABrocastToRoomReq()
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

        private int _iUri = default(int);

        /// <summary>
        /// 属性
        /// </summary>
        public int iUri
        {
            get
            {
                return _iUri;
            }
            set
            {
                _iUri = value;
            }
        }

        /// <summary>
        /// The payload is a List&lt;byte&gt; rather than a byte array. Both lists are
        /// auto-properties that stay null until set or read, unlike the room id and uri, which
        /// start at zero.
        /// </summary>
        public List<byte> vData
        {
            get;
            set;
        }

        public List<long> vExceptUids
        {
            get;
            set;
        }


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lRoomId, 0);
            _os.Write(this.iUri, 1);
            _os.Write(this.vData, 2);
            _os.Write(this.vExceptUids, 3);
        }

        /// <summary>
        /// Both lists are read through the generic Read overload, each given its current value, and
        /// the result is cast back to its list type before assignment.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lRoomId = _is.Read(this.lRoomId, 0, false);
            this.iUri = _is.Read(this.iUri, 1, false);
            this.vData = (List<byte>)(_is.Read<List<byte>>(this.vData, 2, false));
            this.vExceptUids = (List<long>)(_is.Read<List<long>>(this.vExceptUids, 3, false));
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lRoomId, "lRoomId");
            _ds.Display(this.iUri, "iUri");
            _ds.Display(this.vData, "vData");
            _ds.Display(this.vExceptUids, "vExceptUids");
        }

    }
}
