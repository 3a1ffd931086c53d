/*
 * Defines the request and response for fetching the FaceU prop list. Each is a Jce struct whose
 * WriteTo and ReadFrom use the same tag numbers, field by field. The request carries the user id,
 * the md5 the client last stored and a template type. The response carries the prop list and a new
 * md5. The md5 in one response is what the client sends in its next request, so the two sMd5
 * fields form a loop across calls rather than within one message.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using Wup.Jce;

    /// <summary>
    /// 获取FaceU道具的请求
    /// </summary>
    public sealed class GetFaceUPropsItemReq : JceStruct
    {
        public UserId tUserId { get; set; }

        /// <summary>
        /// md5,如果客户端传入了md5值则后台会判断是否有变更，有变更的话客户端就需要重新拉取一次列表
        /// </summary>
        private string _sMd5 = "";

        /// <summary>
        /// 表示的是 0：文件、1：内存、2：文件（钉在最下方）、3：内存（钉在最下方）、64：近几期
        /// </summary>
        private int _iTemplateType = 64;

        /// <summary>
        /// Gets or sets md5,如果客户端传入了md5值则后台会判断是否有变更，有变更的话客户端就需要重新拉取一次列表
        /// </summary>
        public string sMd5
        {
            get
            {
                return this._sMd5;
            }

            set
            {
                this._sMd5 = value;
            }
        }

        /// <summary>
        /// Gets or sets 表示的是 0：文件、1：内存、2：文件（钉在最下方）、3：内存（钉在最下方）、64：近几期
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
        /// Tags 0, 1 and 2 must stay aligned with ReadFrom and with the peer; renumbering or
        /// swapping them makes the other side decode the wrong field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tUserId, 0);
            _os.Write(this.sMd5, 1, true);
            // On a fresh request this writes 64, the initializer, unless the caller set another
            // type.
            _os.Write(this.iTemplateType, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Every read marks its tag optional and passes the current value as the default, so a
            // missing tag leaves that field unchanged; a new instance missing tag 2 keeps 64.
            this.tUserId = (UserId)_is.Read<UserId>(this.tUserId, 0, false);
            this.sMd5 = _is.Read(this.sMd5, 1, false);
            this.iTemplateType = _is.Read(this.iTemplateType, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<UserId>(this.tUserId, "tUserId");
            _jd.Display(this.sMd5, "sMd5");
            _jd.Display(this.iTemplateType, "iTemplateType");
        }
    }

    /// <summary>
    /// 道具返回的结果
    /// </summary>
    public sealed class GetGetFaceUPropsItemRsp : JceStruct
    {
        /// <summary>
        /// Decoded under tag 0 into FaceUPropsItem elements, each filled by that type's own
        /// ReadFrom.
        /// </summary>
        public List<FaceUPropsItem> vFaceUPropsList { get; set; }

        /// <summary>
        /// 返回rsp中的md5值客户端需要保存，以便下次传入做调用判断
        /// </summary>
        private string _sMd5 = "";

        /// <summary>
        /// Gets or sets 返回rsp中的md5值客户端需要保存，以便下次传入做调用判断
        /// </summary>
        public string sMd5
        {
            get
            {
                return this._sMd5;
            }

            set
            {
                this._sMd5 = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vFaceUPropsList, 0);
            // The md5 goes after the list under tag 1; a client compares or stores it
            // independently of whether the list is present.
            _os.Write(this.sMd5, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.vFaceUPropsList = (List<FaceUPropsItem>)_is.Read<List<FaceUPropsItem>>(this.vFaceUPropsList, 0, false);
            this.sMd5 = _is.Read(this.sMd5, 1, false);
        }

        /// <summary>
        /// Display appends each field by name to the builder at the given indent level, for
        /// inspection rather than transport.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<FaceUPropsItem>(this.vFaceUPropsList, "vFaceUPropsList");
            _jd.Display(this.sMd5, "sMd5");
        }
    }
}
