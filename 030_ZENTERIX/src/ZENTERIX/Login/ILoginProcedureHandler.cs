/*
 * Declares a callback that receives a verification code together with its page type.
 */
namespace Zenterix.Login
{
	public interface ILoginProcedureHandler
	{
		void OnHandleGetVerifyCode( string authCode, string pageType );
	}
}
