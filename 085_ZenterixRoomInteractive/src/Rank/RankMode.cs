/*
 * Rank modes with implicit values 0 to 2; a default RankMode equals Mode_Normal.
 */
namespace Zenterix.RoomInteractive.Rank
{
    public enum RankMode
    {
        Mode_Normal,

        Mode_JiaoYou,

        Mode_PlayTogether,
    }
}
