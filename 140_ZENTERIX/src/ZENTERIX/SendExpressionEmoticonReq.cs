/*
 * Request payload for sending a numbered emoticon to a streamer: the caller's UserId, the streamer
 * id, the emoticon id and an optional string-to-string parameter map. WriteTo and ReadFrom map
 * these to tags 0 to 3 in declaration order, and Display prints them by name. tId and mParam are
 * auto-properties with no initializer, so a new instance holds null for both, while the emoticon
 * id starts as an empty string.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
namespace ZENTERIX
{
    /// <summary>
    /// 用户通过发送永久表情贴发表特殊文本信息的请求
    /// </summary>
    public sealed class SendExpressionEmoticonReq : Wup.Jce.JceStruct
    {
        #region 变量
        /// <summary>
        /// (必选字段) 用户的UID和TOKEN
        /// </summary>
        public UserId tId { get; set; }
        /// <summary>
        /// (必选字段) 主播ID
        /// </summary>
        private long _lPid;
        /// <summary>
        /// (必选字段) 表情编号
        /// </summary>
        private string _sEmoticonId = "";
        /// <summary>
        /// (可选字段) 消息的参数列表
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> mParam { get; set; }
        #endregion
        #region 属性
        /// <summary>
        /// <para>(必选字段) 主播ID</para>
        /// </summary>
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }

        /// <summary>
        /// <para>(必选字段) 表情编号</para>
        /// </summary>
        public string sEmoticonId
        {
            get
            {
                return _sEmoticonId;
            }
            set
            {
                _sEmoticonId = value;
            }
        }

        #endregion
        #region 函数
        /// <summary>
        /// Only the string field gets the extra true argument. The nested UserId and the dictionary
        /// go out under tags 0 and 3 through the overloads chosen by their C# types.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.sEmoticonId, 2, true);
            _os.Write(this.mParam, 3);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.sEmoticonId = _is.Read(this.sEmoticonId, 2, false);
            // The dictionary is read generically with its key and value types spelled out, so
            // these types must match what the sender wrote under tag 3.
            this.mParam = _is.Read<Dictionary<string, string>>(this.mParam, 3, false);
        }
        public override void Display(StringBuilder _os, int _level) 
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.sEmoticonId, "sEmoticonId");
            _ds.Display(this.mParam, "mParam");
        }
        #endregion
    }
}
