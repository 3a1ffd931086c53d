/*
 * Rank kinds take implicit values 0 through 9, so inserting or reordering members shifts every
 * later value.
 */
namespace Zenterix.RoomInteractive.Rank
{
    public enum RankKind
    {
        /// <summary>
        /// Value 0, so an unset RankKind reads as this.
        /// </summary>
        Rank_None,

        Rank_Week,

        Rank_Fans,

        Rank_Vip,

        Rank_Hour,

        Rank_Beat,

        Rank_Stifled,

        Rank_Play_Together_Hour, // 小时榜

        Rank_Play_Together_Week, // 周榜

        Rank_Play_Together_Contribution, //贡献榜

    }
}
