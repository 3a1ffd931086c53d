namespace VelreNex.SolvoVo
{
	/// <summary>
	/// Tab identifiers are negative, which keeps them apart from non-negative identifiers.
	/// </summary>
	public enum HyTitleTabEnum
	{
		// 动态标签

		eLivePage = -1000, // 直播
		eGamePage = -1001, // 游戏
		eGameAccelerator = -1002, // 游戏加速器，由TCloudChannel配置
		eMiniGamePage = -1003, // 小程序游戏，由TopSid:TSubSid配置
	}
}
