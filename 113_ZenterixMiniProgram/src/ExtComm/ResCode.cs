/*
 * Result codes in which zero means success and each other value names a kind of failure.
 */
namespace ExtComm
{
    public enum ResCode
    {
        success = 0,
        paramError = 1,
        fail = 2,
        unkown = 3,
        loginError = 4,
        authorizeError = 5,
        objNotFound = 6,
        objAlreadyExist = 7,
        limitUpload = 8,
    }
}
