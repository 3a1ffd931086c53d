/*
 * Result codes: zero is success, and values one to seven name distinct error outcomes.
 */
namespace MidExtComm
{
    public enum ResCode
    {
        success = 0,
        paramError = 1,
        fail = 2,
        unknown = 3,
        loginError = 4,
        authorizeError = 5,
        objNotFound = 6,
        objAlreadyExist = 7
    }
}
