namespace ZENTERIX 
{


	/// <summary>
	/// 终端类型
	/// </summary>
	public enum ETerminalType
	{
		/// <summary>
		/// pc平台
		/// </summary>
		ETerminalTypePC = 1,
		/// <summary>
		/// 安卓平台
		/// </summary>
		ETerminalTypeAndroid = 2,
		/// <summary>
		/// ios平台
		/// </summary>
		ETerminalTypeIos = 3,
		/// <summary>
		/// WinPhone平台 
		/// </summary>
		ETerminalTypeWinPhone = 4,
		/// <summary>
		/// web平台
		/// </summary>
		ETerminalTypeWeb = 5,
		/// <summary>
		/// PC独立客户端
		/// </summary>
		ETerminalTypePCExe = 6,
	}
}
