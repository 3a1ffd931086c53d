/*
 * Game-over reasons 0 to 5; GOT_NONE is 0, the default.
 */
namespace ZENTERIX {
    public enum GameOverType {
        GOT_NONE = 0,
        GOT_NORMAL = 1,
        GOT_EXECPTION = 2,
        GOT_DEALER_TIMEOUT = 3,
        GOT_SETTLE_FAILD = 4,
        GOT_MANUAL = 5
    }
}
