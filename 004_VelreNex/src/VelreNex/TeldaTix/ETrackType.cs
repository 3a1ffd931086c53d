/*
 * Kinds of tracking event, numbered from None at 0 to Play at 5.
 */
namespace VelreNex.TeldaTix
{
    public enum ETrackType
    {
        None,

        Impression,

        Click,

        Close,

        LandingImpression,

        Play
    }
}
