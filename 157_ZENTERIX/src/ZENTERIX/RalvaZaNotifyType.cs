/*
 * A single notify type, value 101; every other value is unnamed.
 */
namespace ZENTERIX {
    public enum RalvaZaNotifyType {
        RALVAZA_NOTIFYTYPE_LOG = 101
    }
}
