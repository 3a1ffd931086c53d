namespace BelvaTra.LoginAgent
{
	public partial class LoginProxyService
	{
		/// <summary>
		/// The quick-login QR code answers with the account's uid and a ticket, which signs in as a
		/// YY third-party login.
		/// </summary>
		public void YYTicketLoginRequest(long lUid, string sTicket)
		{
			LogInfo?.Invoke($"[YYTicketLoginRequest] uid={lUid}");
			LoginThirdAsync(ThirdType.zenterixThridLoginYY, sTicket, "");
		}
	}
}
