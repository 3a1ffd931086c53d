/*
 * Two profile set modes, 0 and 1; THIRD_SET is 0 and therefore the default.
 */
namespace ZENTERIX {
    public enum ESetUserProfileType
    {
        THIRD_SET = 0,
        HUYAUSER_INITIALIZE_SET = 1
    }
}
