/*
 * Associate word kinds: EAWT_NONE is 0, then presenter, game and channel at 1 to 3.
 */
namespace ZENTERIX
{
    public enum EAssociateWordType
    {
        EAWT_NONE = 0,
        EAWT_PRESENTER = 1,
        EAWT_GAME = 2,
        EAWT_CHANNEL = 3,
    }
}
