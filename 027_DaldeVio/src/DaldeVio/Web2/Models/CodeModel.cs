/*
 * Two sets of integer error codes: ApiErrorCode spans 1 to 1999, and OldApiErrorCode spans mostly
 * 9001 to 9102, plus 1019, 1020 and -1.
 */
namespace DaldeVio.Web2.Models
{
	internal enum ApiErrorCode
	{
		GetGiftConfigError = 2,

		/// <summary>
		/// Takes 3, one past GetGiftConfigError.
		/// </summary>
		GiftNotExists,

		/// <summary>
		/// These three names all equal 1, so they compare equal.
		/// </summary>
		UserHasSubscribed = 1,

		LayouSzieLimit = 1,

		CustomError = 1,

		CancelOperation = 1001,

		Operating,

		InvalidParams = 1004,

		/// <summary>
		/// Counts on from 1004, so TimeOut through APIUnauthorized are 1005, 1006 and 1007.
		/// </summary>
		TimeOut,

		Unimplemented,

		APIUnauthorized,

		UserNotLogin = 1009,

		UserLoginCanceled,

		UserAuthorizeDenied = 1012,

		DataParseFail = 1014,

		FrequentLimt = 1016,

		OrderVerificationFailed = 1018,

		UnsupportLiveType,

		UnsupportParam,

		UnsupportExttype,

		InnerError = 1999
	}
}
namespace DaldeVio.Web2.Models
{
	internal enum OldApiErrorCode
	{
		UserCanceledLogin = 9001,

		/// <summary>
		/// Counts up from 9001, so ParsingFailed ends at 9013.
		/// </summary>
		UserDeniedAuth,

		InvokeTimeout,

		UserAlreadySubscribed,

		UnsupportedOperation,

		PresenterOnly,

		InProcessing,

		ToastNotReadyYet,

		InvalidParameters,

		FailedOrderVerify,

		InternalFailure,

		FailedSendingGift,

		ParsingFailed,

		UnauthorizedOperation = 9015,

		LayouLimitFailed = 9102,

		CancelProcessing = 9101,

		LiveTypeUnsupport = 1019,

		ParamUnsupport,

		NoLogin = -1
	}
}
