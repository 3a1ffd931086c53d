/*
 * Treasure kinds as int codes, with zero marking no treasure.
 */
namespace ZENTERIX
{
    public enum TreasureType : int
    {
        TreasureType_Null = 0,
        TreasureType_ChangBaoTu = 1,
        TreasureType_ShuiJun = 2,
    }
}
