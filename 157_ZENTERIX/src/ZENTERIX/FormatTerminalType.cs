/*
 * Terminal values are distinct powers of two, so several can be OR-ed into one mask.
 */
namespace ZENTERIX {
    public enum FormatTerminalType {
        E_ANDROID = 1,
        E_IOS = 2,
        E_WEB = 4,
        E_PC = 8
    }
}
