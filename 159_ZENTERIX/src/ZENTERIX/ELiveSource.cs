namespace ZENTERIX
{
	public enum ELiveSource
	{
		/// <summary>
		/// PC_YY is 0, so an unset source reads as PC_YY. WEB_ZENTERIX is 3.
		/// </summary>
		PC_YY,
		PC_ZENTERIX,
		MOBILE_ZENTERIX,
		WEB_ZENTERIX
	}
}
