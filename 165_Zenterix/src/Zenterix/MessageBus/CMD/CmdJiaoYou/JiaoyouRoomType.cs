namespace Zenterix.MessageBus.CMD.CmdJiaoYou
{
    /// <summary>
    /// 交友直播间类型
    /// </summary>
    public class JiaoyouRoomType
    {
        public JiaoyouRoomType()
            : base()
        { }

        /// <summary>
        /// An unset value reads as Jiaoyou, because 0 is the enum default.
        /// </summary>
        public RoomType iRoomType { get; set; }

        public enum RoomType : int
        {
            /// <summary>
            /// Values are explicit, so the int form stays fixed even if members are reordered.
            /// </summary>
            Jiaoyou = 0,
            PlayTogether = 1,
            // The name the room rank (147) reads it under.
            PlayTogetherRoom = PlayTogether,
            // 159's JiaoYouRoom names the order room and the plain live room so.
            Play_Together_Order = PlayTogether,
            LIVE_ROOM = Jiaoyou,
        }
    }
}
