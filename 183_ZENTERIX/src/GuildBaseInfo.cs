/*
 * Holds a guild's basic record as a Jce struct that can be written to a stream, read back and
 * printed for debugging. The record covers identifiers, owner, text fields, member counts and two
 * type values. WriteTo emits each property under a fixed numeric tag from 0 to 11. ReadFrom reads
 * those same tags back into the properties, and Display prints them in the same order through a
 * JceDisplayer. The tag numbers are the wire contract, so all three methods, and any peer that
 * exchanges this struct, must agree on them.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary><para>[1] 公会基本信息</para></summary>
    public sealed class GuildBaseInfo : JceStruct
    {
        #region  Constructor - 构造函数
        /// <summary>公会基本信息</summary>
        public GuildBaseInfo()
        {
        }
        #endregion

        #region  Fields & Properties - 参数 & 属性
        /// <summary>
        /// 公会ID
        /// </summary>
        private long _lGuildId;
        public long lGuildId
        {
            get { return _lGuildId; }
            set { _lGuildId = value; }
        }

        /// <summary>
        /// 公会短号
        /// </summary>
        private long _lGuildNo;
        public long lGuildNo
        {
            get { return _lGuildNo; }
            set { _lGuildNo = value; }
        }

        /// <summary>
        /// 会长uid
        /// </summary>
        private long _lOwnerId;
        public long lOwnerId
        {
            get { return _lOwnerId; }
            set { _lOwnerId = value; }
        }

        /// <summary>
        /// 公会名字
        /// </summary>
        private string _sName = "";
        /// <summary>
        /// Like every string field in this class, it starts as an empty string rather than null, so
        /// a freshly built instance can be written and displayed without any string having been
        /// assigned.
        /// </summary>
        public string sName
        {
            get { return _sName; }
            set { _sName = value; }
        }

        /// <summary>
        /// 公会logo
        /// </summary>
        private string _sLogo = "";
        public string sLogo
        {
            get { return _sLogo; }
            set { _sLogo = value; }
        }

        /// <summary>
        /// 公会简介
        /// </summary>
        private string _sDesc = "";
        public string sDesc
        {
            get { return _sDesc; }
            set { _sDesc = value; }
        }

        /// <summary>
        /// 公会创建时间
        /// </summary>
        private string _sCreateTime = "";
        public string sCreateTime
        {
            get { return _sCreateTime; }
            set { _sCreateTime = value; }
        }

        /// <summary>
        /// 成员数目
        /// </summary>
        private int _iSignNum;
        /// <summary>
        /// Nothing here keeps iSignNum within iSignMax; both counts are carried exactly as set or
        /// received.
        /// </summary>
        public int iSignNum
        {
            get { return _iSignNum; }
            set { _iSignNum = value; }
        }

        /// <summary>
        /// 最大成员数
        /// </summary>
        private int _iSignMax;
        public int iSignMax
        {
            get { return _iSignMax; }
            set { _iSignMax = value; }
        }

        /// <summary>
        /// 公会类型;0=普通公会,1=20人载重公会,2=50人商会
        /// </summary>
        private int _iGuildType;
        /// <summary>
        /// iGuildType and iGuildTypeBits are independent fields, and the class does nothing to keep
        /// them consistent with each other.
        /// </summary>
        public int iGuildType
        {
            get { return _iGuildType; }
            set { _iGuildType = value; }
        }

        /// <summary>
        /// 公会标签
        /// </summary>
        private string _sTag = "";
        public string sTag
        {
            get { return _sTag; }
            set { _sTag = value; }
        }

        /// <summary>
        /// 公会类型二期标识（按位）：bit0=1（1为公会-> 0x01），1=30人载重(2)，2=30人商会（4)
        /// </summary>
        private int _iGuildTypeBits;
        /// <summary>
        /// Read as bit flags rather than compared for equality: a value of 5 (0x01 | 0x04) has bits
        /// 0 and 2 set and bit 1 clear.
        /// </summary>
        public int iGuildTypeBits
        {
            get { return _iGuildTypeBits; }
            set { _iGuildTypeBits = value; }
        }
        #endregion

        #region  Serialization - 被序列化
        /// <summary>
        /// Write
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            // Each call pairs a value with its tag. Renumbering or reusing a tag breaks ReadFrom
            // and any peer decoding this struct, while a new field can take tag 12 or higher
            // without disturbing the existing ones.
            _os.Write(this.lGuildId, 0);
            _os.Write(this.lGuildNo, 1);
            _os.Write(this.lOwnerId, 2);
            _os.Write(this.sName, 3, true);
            _os.Write(this.sLogo, 4, true);
            _os.Write(this.sDesc, 5, true);
            _os.Write(this.sCreateTime, 6, true);
            _os.Write(this.iSignNum, 7);
            _os.Write(this.iSignMax, 8);
            _os.Write(this.iGuildType, 9);
            _os.Write(this.sTag, 10, true);
            _os.Write(this.iGuildTypeBits, 11);
        }

        /// <summary>
        /// Read From
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the property's current value, the tag and false, which marks the
            // field optional, and assigns the result back. An absent tag therefore leaves the
            // field as it was, which on a new instance is 0 or an empty string.
            this.lGuildId = _is.Read(this.lGuildId, 0, false);
            this.lGuildNo = _is.Read(this.lGuildNo, 1, false);
            this.lOwnerId = _is.Read(this.lOwnerId, 2, false);
            this.sName = _is.Read(this.sName, 3, false);
            this.sLogo = _is.Read(this.sLogo, 4, false);
            this.sDesc = _is.Read(this.sDesc, 5, false);
            this.sCreateTime = _is.Read(this.sCreateTime, 6, false);
            this.iSignNum = _is.Read(this.iSignNum, 7, false);
            this.iSignMax = _is.Read(this.iSignMax, 8, false);
            this.iGuildType = _is.Read(this.iGuildType, 9, false);
            this.sTag = _is.Read(this.sTag, 10, false);
            this.iGuildTypeBits = _is.Read(this.iGuildTypeBits, 11, false);
        }





        /// <summary>
        /// Display
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            // Labels are string literals, so renaming a property leaves its printed name unchanged
            // unless the literal is edited too; _level sets the indentation for nested output.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lGuildId, "lGuildId");
            _ds.Display(this.lGuildNo, "lGuildNo");
            _ds.Display(this.lOwnerId, "lOwnerId");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.sLogo, "sLogo");
            _ds.Display(this.sDesc, "sDesc");
            _ds.Display(this.sCreateTime, "sCreateTime");
            _ds.Display(this.iSignNum, "iSignNum");
            _ds.Display(this.iSignMax, "iSignMax");
            _ds.Display(this.iGuildType, "iGuildType");
            _ds.Display(this.sTag, "sTag");
            _ds.Display(this.iGuildTypeBits, "iGuildTypeBits");

        }
        #endregion
    }
}
