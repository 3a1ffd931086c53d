namespace ZENTERIX
{
    /// <summary>
    /// Values start at 1; zero is no business entry point.
    /// </summary>
    enum EADTaskBusiness {
	 
		EADTaskBusiness_UsrBox = 1, // 用户成长-福利中心
		EADTaskBusiness_UsrLvTask = 2, // 用户成长-等级页-查看更多
		EADTaskBusiness_UsrSign = 3, // 用户成长-成长权益
		EADTaskBusiness_UsrRename = 4, // 用户成长-账号改名券
		EADTaskBusiness_WebTips = 5, // 网页端小窗浮层
		EADTaskBusiness_ZenterixGame = 6, // game-房间底纹
		EADTaskBusiness_PcGameQR = 7, // pc游戏二维码浮层
		EADTaskBusiness_PcTips = 8, // pc游戏单项能力浮层
	};
}
