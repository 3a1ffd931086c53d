/*
 * Kinds of ad request; None is -1, so Room is 0.
 */
namespace VelreNex.TeldaTix
{
    public enum EAdReqType
    {
        None = -1,

        Room,

        OutRoom,

        TreasureBox,

        Reward,

        Offline,

        AdvCard,

        SmallWindmill,

        Banner,

        /// <summary>
        /// The explicit 8 equals the implicit value after Banner's 7.
        /// </summary>
        PreRoll = 8,
    }
}
