/*
 * Defines the request and response for fetching one mobile-game prop. The request carries a user
 * id under tag 0, a long prop id under tag 1 and a template type under tag 2. The response carries
 * a single MobilePropsItem under tag 0, decoded by that type's own ReadFrom.
 */
namespace ZENTERIX
{
    using Wup.Jce;

    /// <summary>
    /// 获取手游道具的请求
    /// </summary>
    public sealed class GetMobilePropsItemReq : JceStruct
    {
        public UserId tUserId { get; set; }

        /// <summary>
        /// 道具id
        /// </summary>
        private long _lPropId;

        /// <summary>
        /// 表示的是 0：文件、1：内存、2：文件（钉在最下方）、3：内存（钉在最下方）
        /// </summary>
        private int _iTemplateType;

        /// <summary>
        /// Gets or sets 道具id
        /// </summary>
        public long lPropId
        {
            get
            {
                return this._lPropId;
            }

            set
            {
                this._lPropId = value;
            }
        }

        /// <summary>
        /// Gets or sets 表示的是 0：文件、1：内存、2：文件（钉在最下方）、3：内存（钉在最下方）
        /// </summary>
        public int iTemplateType
        {
            get
            {
                return this._iTemplateType;
            }

            set
            {
                this._iTemplateType = value;
            }
        }

        /// <summary>
        /// Tags 0 to 2 must match ReadFrom and the peer; the prop id is a long here, so the peer's
        /// field must also hold 64-bit values.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tUserId, 0);
            _os.Write(this.lPropId, 1);
            _os.Write(this.iTemplateType, 2);
        }

        /// <summary>
        /// Optional reads with the current value as default; on a new request a missing tag 2
        /// leaves iTemplateType at 0, whereas the FaceU request defaults to 64.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserId = (UserId)_is.Read<UserId>(this.tUserId, 0, false);
            this.lPropId = _is.Read(this.lPropId, 1, false);
            this.iTemplateType = _is.Read(this.iTemplateType, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<UserId>(this.tUserId, "tUserId");
            _jd.Display(this.lPropId, "lPropId");
            _jd.Display(this.iTemplateType, "iTemplateType");
        }
    }

    /// <summary>
    /// 道具返回的结果
    /// </summary>
    public sealed class GetMobilePropsItemRsp : JceStruct
    {
        /// <summary>
        /// 返回的道具数据
        /// </summary>
        public MobilePropsItem tPropsItem { get; set; }

        /// <summary>
        /// The whole response is one nested struct under tag 0.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tPropsItem, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // If tag 0 is absent, tPropsItem keeps its current value, null on a new instance, so
            // callers should check it before use.
            this.tPropsItem = (MobilePropsItem)_is.Read<MobilePropsItem>(this.tPropsItem, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<MobilePropsItem>(this.tPropsItem, "tPropsItem");
        }
    }
}
