/*
 * UI outcomes numbered 0 to 6 in declaration order; Success is 0, so a default-initialized value
 * reads as Success unless set otherwise, as TimeOutEvent does with Failed.
 */
namespace LibELRILIASharp.Models;

internal enum UiAction
{
   Success,
   Failed,
   NextVerify,
   CreditInvalid,
   VerifyFailed,
   ServerHasNotReceivedSms,
   JumpToUrl
}
