/*
 * Result codes for extension communication, from success through upload limit.
 */
namespace ExtComm
{
  public enum ResCode
  {
    success,
    paramError,
    fail,
    unkown,
    loginError,
    authorizeError,
    objNotFound,
    objAlreadyExist,
    limitUpload,
  }
}
