/*
 * Three guess values numbered 0 to 2, with E_CHARADE_GUESS_MISS as the zero default.
 */
namespace ZENTERIX
{
	public enum ECharaderGuess
	{
		E_CHARADE_GUESS_MISS,
		E_CHARADE_GUESS_CATCH,
		E_CHARADE_GUESS_CATCHED
	}
}
