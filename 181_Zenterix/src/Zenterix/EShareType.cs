/*
 * Share kinds: mini program is 1, URL is 2 and picture is 3; 0 has no name.
 */
namespace ZENTERIX {
    public enum EShareType
    {
        SHARE_TYPE_MINI_PROGRAM = 1,
        SHARE_TYPE_URL = 2,
        SHARE_TYPE_PICTURE = 3
    }
}
