/*
 * Charade guess outcome for a player: missed, guessed right, or was guessed.
 */
namespace ZENTERIX
{
    public enum ECharaderGuess
    {
        E_CHARADE_GUESS_MISS = 0, //玩家没中
        E_CHARADE_GUESS_CATCH = 1, //猜中
        E_CHARADE_GUESS_CATCHED = 2 //被猜中
    }
}
