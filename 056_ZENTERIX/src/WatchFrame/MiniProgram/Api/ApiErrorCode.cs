/*
 * Error codes reported to mini program api callers, numbered consecutively from 9001, covering
 * user refusal, timeouts, bad parameters and internal failures.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api
{
  internal enum ApiErrorCode
  {
    UserCanceledLogin = 9001,
    UserDeniedAuth = 9002,
    InvokeTimeout = 9003,
    UserAlreadySubscribed = 9004,
    UnsupportedOperation = 9005,
    PresenterOnly = 9006,
    InProcessing = 9007,
    ToastNotReadyYet = 9008,
    InvalidParameters = 9009,
    FailedOrderVerify = 9010,
    InternalFailure = 9011,
    FailedSendingGift = 9012,
    ParsingFailed = 9013,
  }
}
