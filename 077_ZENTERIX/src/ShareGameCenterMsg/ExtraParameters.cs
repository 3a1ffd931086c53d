/*
 * Carries the jump target of an anchor game card, namely a pid, room id, category id and channel
 * id, as optional JCE tags 0 to 3. WriteTo writes the tags in the same order that ReadFrom reads
 * them.
 */
using Wup.Jce;

namespace ShareGameCenterMsg
{
    /// <summary>
    /// 游戏中心扩展参数（主播游戏卡片）
    /// </summary>
    public class ExtraParameters : JceStruct
    {
        /// <summary>
        /// 要转跳的子播pid
        /// </summary>
        public long Pid { get; set; }

        /// <summary>
        /// 要转跳的房间id
        /// </summary>
        public int RoomId { get; set; }

        /// <summary>
        /// 主播直播间的分类id，主要是用在子播游戏刷新直播间的时候，需要发送这个
        /// </summary>
        public int CategoryId { get; set; }

        /// <summary>
        /// 主播直播间游戏的channelid，主要是用在子播游戏刷新直播间的时候，需要发送这个
        /// </summary>
        public int ChannelId { get; set; }

        #region JceStruct
        /// <summary>
        /// With the third argument false, each tag is optional, so a stream without it leaves the
        /// field at its current value, which is 0 on a new instance. Tag numbers must match WriteTo
        /// and the peer's layout.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            Pid = _is.Read(Pid, 0, false);
            RoomId = _is.Read(RoomId, 1, false);
            CategoryId = _is.Read(CategoryId, 2, false);
            ChannelId = _is.Read(ChannelId, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Pid, 0);
            _os.Write(RoomId, 1);
            _os.Write(CategoryId, 2);
            _os.Write(ChannelId, 3);
        }
        #endregion
    }
}
