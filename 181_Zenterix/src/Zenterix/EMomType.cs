/*
 * Moment kinds; E_VIDEO_MOMENT at 1 is the only member.
 */
namespace ZENTERIX
{
    public enum EMomType
    {
        E_VIDEO_MOMENT = 1,
    }
}
