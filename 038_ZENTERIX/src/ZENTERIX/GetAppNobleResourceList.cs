/*
 * Defines the request and response for listing noble web resources. The request carries only a
 * user id under tag 0. The response returns a map from string keys to GetAppNobleResourceItem
 * under tag 0, plus a message under tag 1. Each value in the map is decoded by the item type's own
 * ReadFrom.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using Wup.Jce;

    /// <summary>
    /// 请求获取贵族Web静态资源列表
    /// </summary>
    public sealed class GetAppNobleResourceListReq : JceStruct
    {
        public UserId tId { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<UserId>(this.tId, "tId");
        }
    }

    /// <summary>
    /// 获取贵族Web静态资源列表
    /// </summary>
    public sealed class GetAppNobleResourceListRsp : JceStruct
    {
        /// <summary>
        /// The map keys are strings chosen by the sender; this code does not interpret them, and
        /// each value carries its own URL and timestamp.
        /// </summary>
        public Dictionary<string, GetAppNobleResourceItem> mResourceList { get; set; }

        /// <summary>
        /// 消息提示
        /// </summary>
        private string _sMessage = "";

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

        public override void WriteTo(JceOutputStream _os)
        {
            // The map is written under tag 0 before the message under tag 1, matching the reads
            // below.
            _os.Write(this.mResourceList, 0);
            _os.Write(this.sMessage, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Read as optional with the current map as default, so a response without tag 0 leaves
            // mResourceList as it was, null on a new instance.
            this.mResourceList = (Dictionary<string, GetAppNobleResourceItem>)_is.Read<Dictionary<string, GetAppNobleResourceItem>>(this.mResourceList, 0, false);
            this.sMessage = _is.Read(this.sMessage, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            // The two-type Display overload prints each key with its item, nesting the item's own
            // Display output.
            _jd.Display<string, GetAppNobleResourceItem>(this.mResourceList, "mResourceList");
            _jd.Display(this.sMessage, "sMessage");
        }
    }
}
