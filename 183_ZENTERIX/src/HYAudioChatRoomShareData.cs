/*
 * Carries a list of 64-bit user ids as a one-field Jce struct that is written and read under tag 0
 * and printed by Display; HYAudioChatRoomInfo nests it under its tag 11.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary><para>[1] 语音房间推荐数据</para></summary>
    public sealed class HYAudioChatRoomShareData : JceStruct
    {
        #region  Constructor - 构造函数
        /// <summary>语音房间推荐数据</summary>
        public HYAudioChatRoomShareData()
        {
        }
        #endregion

        #region  Fields & Properties - 参数 & 属性
        /// <summary>
        /// 用户ID列表
        /// </summary>
        public List<long> vUid { get; set; }
        #endregion

        #region  Serialization - 被序列化
        /// <summary>
        /// Write
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)this.vUid, 0);
        }

        /// <summary>
        /// Read From
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // vUid has no initializer, so on a new instance it stays null when tag 0 is absent;
            // code iterating it must allow for that.
            this.vUid = (List<long>)_is.Read(this.vUid, 0, false);
        }





        /// <summary>
        /// Display
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vUid, "vUid");

        }
        #endregion
    }
}
