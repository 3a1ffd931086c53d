/*
 * Pairs a user id with a stream name and a user type as a Jce struct. Each instance is one entry
 * of the seat list that HYAudioChatRoomInfo serializes under its tag 9. WriteTo and ReadFrom use
 * tags 0 to 2, and Display prints the three values in that order.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary><para>[1] 用户直播流信息</para></summary>
    public sealed class HYAudioChatRoomUserStreamInfo : JceStruct
    {
        #region  Constructor - 构造函数
        /// <summary>用户直播流信息</summary>
        public HYAudioChatRoomUserStreamInfo()
        {
        }
        #endregion

        #region  Fields & Properties - 参数 & 属性
        /// <summary>
        /// 用户ID
        /// </summary>
        private long _lUid;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        /// <summary>
        /// 推流流名  Pull 回来的，show or 激情似火 会直接 使用他播放
        /// </summary>
        private string _sStreamName = "";
        public string sStreamName
        {
            get { return _sStreamName; }
            set { _sStreamName = value; }
        }

        /// <summary>
        /// 保留用户类型内容 目前值1为标准用户类型 2为虚拟麦位
        /// </summary>
        private int _iUserType;
        /// <summary>
        /// Neither this property nor the serializer checks the value against the types listed
        /// above, so any int round-trips unchanged.
        /// </summary>
        public int iUserType
        {
            get { return _iUserType; }
            set { _iUserType = value; }
        }
        #endregion

        #region  Serialization - 被序列化
        /// <summary>
        /// Write
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            // The tags must stay 0, 1 and 2 to match ReadFrom and every list entry already encoded
            // inside HYAudioChatRoomInfo.
            _os.Write(this.lUid, 0);
            _os.Write(this.sStreamName, 1, true);
            _os.Write(this.iUserType, 2);
        }

        /// <summary>
        /// Read From
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // A missing tag leaves the field at its current value; a new instance therefore reads
            // back 0, an empty name and 0.
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sStreamName = _is.Read(this.sStreamName, 1, false);
            this.iUserType = _is.Read(this.iUserType, 2, false);
        }





        /// <summary>
        /// Display
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.sStreamName, "sStreamName");
            _ds.Display(this.iUserType, "iUserType");

        }
        #endregion
    }
}
