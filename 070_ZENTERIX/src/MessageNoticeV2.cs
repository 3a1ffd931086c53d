/*
 * Defines two Jce-serialisable structures: a broadcast message notice and the uid/nickname pair
 * used for its mentions list. Each struct encodes its fields to a JceOutputStream under fixed
 * numeric tags and decodes them from a JceInputStream under the same tags. It also prints its
 * fields by name through JceDisplayer. Writer and reader only interoperate while both sides agree
 * on tag numbers and field types.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    /// <summary>
    /// 公共消息通知, 这个加到业务协议中去，后续统一拼成广播消息生成的规则
    /// </summary>
    public sealed class MessageNotice : JceStruct
    {

        /// <summary>
        /// The struct, list and SenderInfo properties start null, the numbers start at 0, and only
        /// sContent starts as an empty string.
        /// </summary>
        public MessageNotice()
        {
        }

        // 发送者属性，走通用结构体，为了通用
        public SenderInfo tUserInfo { get; set; }

        

        // 房间ID
        private long _lTid;
        /// <summary>
        /// lTid and lSid are plain wrappers over backing fields with no validation, so any long,
        /// including 0, is accepted.
        /// </summary>
        public long lTid
        {
            get { return _lTid; }
            set { _lTid = value; }
        }

        // 频道ID
        private long _lSid;
        public long lSid
        {
            get { return _lSid; }
            set { _lSid = value; }
        }

        // 文本内容（会被clientProxy替换掉）
        private string _sContent = "";
        public string sContent
        {
            get { return _sContent; }
            set { _sContent = value; }
        }

        

        // 场景模式：消息/弹幕/...
        private int _iShowMode;
        /// <summary>
        /// iShowMode is a raw int, and no named values for it are defined here.
        /// </summary>
        public int iShowMode
        {
            get { return _iShowMode; }
            set { _iShowMode = value; }
        }

        

        // 文本消息的富文本格式
        public ContentFormat tFormat { get; set; }

        // 弹幕特殊格式
        public BulletFormat tBulletFormat { get; set; }

        // 发送的终端类型
        private int _iTermType;
        public int iTermType
        {
            get { return _iTermType; }
            set { _iTermType = value; }
        }

        // 发言前缀的装饰项
        public List<DecorationInfo> vDecorationPrefix { get; set; }

        // 发言后缀的装饰项
        public List<DecorationInfo> vDecorationSuffix { get; set; }

        // @某人
        public List<UidNickName> vAtSomeone { get; set; }


        /// <summary>
        /// Serialises every field in declaration order under tags 0 to 10. These tag numbers are
        /// the wire contract with ReadFrom and with any peer decoding this message, so they must
        /// not be renumbered or reused.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tUserInfo, 0);
            _os.Write(this.lTid, 1);
            _os.Write(this.lSid, 2);
            _os.Write(this.sContent, 3, false);
            _os.Write(this.iShowMode, 4);
            _os.Write(this.tFormat, 5);
            _os.Write(this.tBulletFormat, 6);
            _os.Write(this.iTermType, 7);
            // The cast to object routes each list through the stream's general object overload.
            _os.Write((object)this.vDecorationPrefix, 8);
            _os.Write((object)this.vDecorationSuffix, 9);
            _os.Write((object)this.vAtSomeone, 10);
        }


        /// <summary>
        /// Reads each tag back into its matching property. The current value is passed in as the
        /// template for the type to decode, and the false flag marks every tag as optional.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // Reads of structs and lists come back as object, so each result is cast to the
            // property type.
            this.tUserInfo = (SenderInfo)_is.Read(this.tUserInfo, 0, false);
            this.lTid = _is.Read(this.lTid, 1, false);
            this.lSid = _is.Read(this.lSid, 2, false);
            this.sContent = _is.Read(this.sContent, 3, false);
            this.iShowMode = _is.Read(this.iShowMode, 4, false);
            this.tFormat = (ContentFormat)_is.Read(this.tFormat, 5, false);
            this.tBulletFormat = (BulletFormat)_is.Read(this.tBulletFormat, 6, false);
            this.iTermType = _is.Read(this.iTermType, 7, false);
            this.vDecorationPrefix = (List<DecorationInfo>)_is.Read(this.vDecorationPrefix, 8, false);
            this.vDecorationSuffix = (List<DecorationInfo>)_is.Read(this.vDecorationSuffix, 9, false);
            this.vAtSomeone = (List<UidNickName>)_is.Read(this.vAtSomeone, 10, false);
        }


        /// <summary>
        /// Appends a labelled dump of every field to the builder, with _level setting the nesting
        /// depth.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tUserInfo, "tUserInfo");
            _ds.Display(this.lTid, "lTid");
            _ds.Display(this.lSid, "lSid");
            _ds.Display(this.sContent, "sContent");
            _ds.Display(this.iShowMode, "iShowMode");
            _ds.Display(this.tFormat, "tFormat");
            _ds.Display(this.tBulletFormat, "tBulletFormat");
            _ds.Display(this.iTermType, "iTermType");
            _ds.Display(this.vDecorationPrefix, "vDecorationPrefix");
            _ds.Display(this.vDecorationSuffix, "vDecorationSuffix");
            _ds.Display(this.vAtSomeone, "vAtSomeone");
        }

    }

    /// <summary>
    ///@用户昵称对
    /// </summary>
    public sealed class UidNickName : JceStruct
    {

        public UidNickName()
        {
        }

        // 用户UID
        private long _lUid;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        // 用户昵称
        private string _sNickName = "";
        public string sNickName
        {
            get { return _sNickName; }
            set { _sNickName = value; }
        }


        /// <summary>
        /// Uses tags 0 and 1, which are separate from MessageNotice's tags because this struct is
        /// nested as a list element under tag 10.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.sNickName, 1, false);
        }


        /// <summary>
        /// Reads both tags as optional, with the same numbers that WriteTo uses.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sNickName = _is.Read(this.sNickName, 1, false);
        }


        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.sNickName, "sNickName");
        }

    }
}
