/*
 * Scenes 0 to 2; NONE is 0, the default.
 */
namespace ZENTERIX {
    public enum HotFixScene {
        HotFixScene_NONE = 0,
        HotFixScene_StartUp = 1,
        HotFixScene_WakeUp = 2
    }
}
