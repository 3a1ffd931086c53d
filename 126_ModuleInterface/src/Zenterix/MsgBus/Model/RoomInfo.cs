namespace Zenterix.MsgBus.Model
{
    public class RoomInfo
    {
        /// <summary>
        /// Normal is 0, so a client that has entered no room is in none of the special kinds.
        /// </summary>
        public enum RoomType
        {
            Normal,
            PlatBossEmcee,
            VoiceChannel,
        }
    }
}
