/*
 * Official account ids; the values are 0 and 2, with 1 skipped.
 */
namespace ZENTERIX
{
    public enum EOfficialId {
    	CP_GAMBLEOFFICIAL = 0,
    	CP_HUYATEXASOFFICIAL = 2
    };
}
