/*
 * Single packet subtype, 1200000, for mute information notices.
 */
namespace ZENTERIX
{
    public enum SecPackType
    {
        kSecPackTypeMuteInfoNotice = 1200000,
    }
}
