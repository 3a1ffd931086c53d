/*
 * Describes a voice chat room as a Jce struct: its id, notice and name texts, capacity, type and
 * status values, the per-seat stream list and shared recommendation data. WriteTo sends twelve
 * fields under tags 0 to 11, ReadFrom decodes the same tags, and Display prints them in tag order.
 * Two fields nest other structs: vUserStreamInfo holds HYAudioChatRoomUserStreamInfo entries and
 * tShareData holds a HYAudioChatRoomShareData. Serializing or displaying this room therefore
 * passes through those types' own WriteTo, ReadFrom and Display. The two nested members have no
 * initializer and are null on a new instance.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary><para>[1] 创建语音房间时，标识房间为什么内容</para></summary>
    public sealed class HYAudioChatRoomInfo : JceStruct
    {
        #region  Constructor - 构造函数
        /// <summary>创建语音房间时，标识房间为什么内容</summary>
        public HYAudioChatRoomInfo()
        {
        }
        #endregion

        #region  Fields & Properties - 参数 & 属性
        /// <summary>
        /// 房间的唯一ID
        /// </summary>
        private string _sRoomId = "";
        public string sRoomId
        {
            get { return _sRoomId; }
            set { _sRoomId = value; }
        }

        /// <summary>
        /// 游戏类型
        /// </summary>
        private int _iSecretType;
        public int iSecretType
        {
            get { return _iSecretType; }
            set { _iSecretType = value; }
        }

        /// <summary>
        /// 公告
        /// </summary>
        private string _sNotice = "";
        public string sNotice
        {
            get { return _sNotice; }
            set { _sNotice = value; }
        }

        /// <summary>
        /// 房间名
        /// </summary>
        private string _sName = "";
        public string sName
        {
            get { return _sName; }
            set { _sName = value; }
        }

        /// <summary>
        /// 一个语音房间的最大人数
        /// </summary>
        private int _iMaxMember;
        public int iMaxMember
        {
            get { return _iMaxMember; }
            set { _iMaxMember = value; }
        }

        /// <summary>
        /// 麦位信息
        /// </summary>
        public List<HYAudioChatRoomUserStreamInfo> vUserStreamInfo { get; set; }

        /// <summary>
        /// 2016/11/18改版原有iRoomType，请不要使用;房间是私有的
        /// </summary>
        private int _iRoomType;
        public int iRoomType
        {
            get { return _iRoomType; }
            set { _iRoomType = value; }
        }

        /// <summary>
        /// 相关联的游戏名称
        /// </summary>
        private string _sGameName = "";
        public string sGameName
        {
            get { return _sGameName; }
            set { _sGameName = value; }
        }

        /// <summary>
        /// 保留字段 状态
        /// </summary>
        private string _iStatus = "";
        public string iStatus
        {
            get { return _iStatus; }
            set { _iStatus = value; }
        }

        /// <summary>
        /// 客户端自定义数据 专用
        /// </summary>
        private string _sClientData = "";
        public string sClientData
        {
            get { return _sClientData; }
            set { _sClientData = value; }
        }

        /// <summary>
        /// 房间状态（除错误码外的，反正接着加就是了，参考上面）： 0.默认 1.维护
        /// </summary>
        private int _iRoomStatus;
        public int iRoomStatus
        {
            get { return _iRoomStatus; }
            set { _iRoomStatus = value; }
        }

        /// <summary>
        /// 支持云上会议
        /// </summary>
        public HYAudioChatRoomShareData tShareData { get; set; }
        #endregion

        #region  Serialization - 被序列化
        /// <summary>
        /// Write
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            // Tag order is not declaration order: vUserStreamInfo is declared before iRoomType but
            // goes out under tag 9, after the string fields. Only the tag numbers decide the wire
            // layout.
            _os.Write(this.sRoomId, 0, true);
            _os.Write(this.iSecretType, 1);
            _os.Write(this.sNotice, 2, true);
            _os.Write(this.sName, 3, true);
            _os.Write(this.iMaxMember, 4);
            _os.Write(this.iRoomType, 5);
            _os.Write(this.sGameName, 6, true);
            _os.Write(this.iStatus, 7, true);
            _os.Write(this.sClientData, 8, true);
            // The cast to object sends the list through the general write overload, which handles
            // it by its runtime type. The list may still be null here if it was never assigned.
            _os.Write((object)this.vUserStreamInfo, 9);
            _os.Write(this.iRoomStatus, 10);
            // The cast to JceStruct selects the nested-struct overload, so tShareData is written
            // through its own WriteTo under tag 11.
            _os.Write((JceStruct)this.tShareData, 11);
        }

        /// <summary>
        /// Read From
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // Every read is optional. Passing the current value means a missing tag keeps the
            // field's earlier value, so a reused instance can retain data from a previous decode.
            this.sRoomId = _is.Read(this.sRoomId, 0, false);
            this.iSecretType = _is.Read(this.iSecretType, 1, false);
            this.sNotice = _is.Read(this.sNotice, 2, false);
            this.sName = _is.Read(this.sName, 3, false);
            this.iMaxMember = _is.Read(this.iMaxMember, 4, false);
            this.iRoomType = _is.Read(this.iRoomType, 5, false);
            this.sGameName = _is.Read(this.sGameName, 6, false);
            this.iStatus = _is.Read(this.iStatus, 7, false);
            this.sClientData = _is.Read(this.sClientData, 8, false);
            // Read returns object, so the result is cast back to the list type. The current list
            // is passed in and stays in place when tag 9 is absent, which leaves it null on a
            // fresh instance.
            this.vUserStreamInfo = (List<HYAudioChatRoomUserStreamInfo>)_is.Read(this.vUserStreamInfo, 9, false);
            this.iRoomStatus = _is.Read(this.iRoomStatus, 10, false);
            // Decoded through the nested type's ReadFrom; when tag 11 is missing, tShareData keeps
            // its prior value.
            this.tShareData = (HYAudioChatRoomShareData)_is.Read(this.tShareData, 11, false);
        }





        /// <summary>
        /// Display
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            // Prints fields in the same order as WriteTo; the list and the nested struct are
            // printed through their own display logic at the given level.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sRoomId, "sRoomId");
            _ds.Display(this.iSecretType, "iSecretType");
            _ds.Display(this.sNotice, "sNotice");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.iMaxMember, "iMaxMember");
            _ds.Display(this.iRoomType, "iRoomType");
            _ds.Display(this.sGameName, "sGameName");
            _ds.Display(this.iStatus, "iStatus");
            _ds.Display(this.sClientData, "sClientData");
            _ds.Display(this.vUserStreamInfo, "vUserStreamInfo");
            _ds.Display(this.iRoomStatus, "iRoomStatus");
            _ds.Display(this.tShareData, "tShareData");

        }
        #endregion
    }
}
