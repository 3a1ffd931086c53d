/*
 * Defines the request and response for the keyword easter-egg list. The request sends a user id
 * under tag 0 and the presenter id under tag 1. The response returns a message under tag 0, the
 * easter-egg configs under tag 1 and an int list under tag 2. Each WriteTo and ReadFrom pair uses
 * matching tags, and all reads are optional.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using Wup.Jce;

    /// <summary>
    /// 获取关键字彩蛋列表请求
    /// </summary>
    public sealed class GetMessageEasterEggListReq : JceStruct
    {
        public UserId tId { get; set; }

        /// <summary>
        /// 主播ID
        /// </summary>
        private long _lPid;

        /// <summary>
        /// Gets or sets 主播ID
        /// </summary>
        public long lPid
        {
            get
            {
                return this._lPid;
            }

            set
            {
                this._lPid = value;
            }
        }

        /// <summary>
        /// The user id goes under tag 0 and the presenter id under tag 1, matching ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lPid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            // Optional read with the current value as default; a missing tag leaves lPid at zero
            // on a new instance.
            this.lPid = _is.Read(this.lPid, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<UserId>(this.tId, "tId");
            _jd.Display(this.lPid, "lPid");
        }
    }

    /// <summary>
    /// 关键词彩蛋
    /// </summary>
    public sealed class GetMessageEasterEggListRsp : JceStruct
    {
        /// <summary>
        /// 消息提示
        /// </summary>
        private string _sMessage = "";

        /// <summary>
        /// 彩蛋配置
        /// </summary>
        public List<MessageEasterEgg> vEffect { get; set; }

        /// <summary>
        /// 弃用字段
        /// </summary>
        public List<int> vDeprecated { get; set; }

        /// <summary>
        /// Gets or sets 消息提示
        /// </summary>
        public string sMessage
        {
            get
            {
                return this._sMessage;
            }

            set
            {
                this._sMessage = value;
            }
        }

        /// <summary>
        /// Unlike most responses in this namespace, the message takes tag 0 here and the list takes
        /// tag 1, so this order must not be copied from other responses.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, true);
            _os.Write(this.vEffect, 1);
            // vDeprecated is still written under tag 2; removing the line would change the wire
            // content seen by a peer that reads tag 2.
            _os.Write(this.vDeprecated, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            this.vEffect = (List<MessageEasterEgg>)_is.Read<List<MessageEasterEgg>>(this.vEffect, 1, false);
            // Still decoded under tag 2 even though the existing comment marks it unused, which
            // keeps tag 2 reserved for this field.
            this.vDeprecated = (List<int>)_is.Read<List<int>>(this.vDeprecated, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.sMessage, "sMessage");
            _jd.Display<MessageEasterEgg>(this.vEffect, "vEffect");
            _jd.Display<int>(this.vDeprecated, "vDeprecated");
        }
    }
}
