/*
 * E_OK is 0; the other responses sit at 100 to 102.
 */
namespace ZENTERIX {
    public enum GuardianRspCode {
        E_OK = 0,
        E_NotFound = 100,
        E_Unknow = 101,
        E_Hide = 102
    }
}
