/*
 * Two card kinds, numbered 1 and 2: GOLDBEAN and PIECE.
 */
namespace ZENTERIX
{
    public enum ChangeNickCardType
    {
        GOLDBEAN = 1,
        PIECE = 2,
    }
}
