/*
 * Lists the integer result codes for running a module: zero marks success, and each value from 1
 * to 21 names one distinct other outcome.
 */
namespace Zenterix.JalteNix.ViewModel
{
	internal enum RUN_ZENTERIX_MODULE_FAIL_CODE
	{
		/// <summary>
		/// Zero is also the enum's default value, so a code that was never assigned reads as
		/// success.
		/// </summary>
		SUCCESS_CODE = 0,
		LOGIN_FAIL = 1,
		NOT_INIT = 2,
		GET_ELRILIA_TICKET_FAIL = 3,
		ELRILIA_INSTANCE_NULL = 4,
		SERVER_CONFIG_YY = 5,
		TEST_EVR_CONFIG = 6,
		ZENTERIX_TEMPLATE_INIT_FAIL = 7,
		GET_TICEKT_TIMEOUT = 8,
		GET_ELRILIA_TICKET_FAIL_LEN_ZERO = 9,
		NOT_SUPPORT_DOTNET_EVR = 10,
		NOT_USER_ID = 11,
		NOT_CHANNEL_TID = 12,
		LOAD_LAST_MODULE_FILE = 13,
		CHECK_NETFRAME_FAIL = 14,
		MODULE_INIT_TIME_OUT = 15,
		MODULE_EXIT_EXCPTION = 16,
		NOT_CONFIG_FILE = 17,
		CONFIG_FILE_EMPTRY = 18,
		CONFIG_FILE_LIST_EMPTRY = 19,
		NOT_MODULE_FILE = 20,
		SHOW_DONET_TIPS = 21,
	}
}
