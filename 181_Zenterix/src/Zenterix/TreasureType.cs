/*
 * Treasure kinds numbered 0 to 5; TreasureType_Null at 0 marks none and is the default.
 */
namespace ZENTERIX
{
    public enum TreasureType
    {
        TreasureType_Null = 0,
        TreasureType_ChangBaoTu=1,
        TreasureType_ShuiJun=2,
        TreasureType_BankNoteGun=3,
        TreasureType_SpaceShuttle=4,
        TreasureType_EnergyBox=5
    }
}
