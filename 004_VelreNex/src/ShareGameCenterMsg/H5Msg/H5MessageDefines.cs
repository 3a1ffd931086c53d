/*
 * State and operation enums for H5 app messages; each one puts None at zero, so an unset field
 * reads as None.
 */
namespace ShareGameCenterMsg.H5Msg {
	/// <summary>
	/// 应用的安装状态
	/// </summary>
	public enum GSInstallStateType {
		None = 0,
		NotInstalled = 1,
		Installing = 2,
		Installed = 3,
		InstallFailed = 4
	}

	/// <summary>
	/// 应用的下载状态
	/// </summary>
	public enum GSDownloadStateType {
		/// <summary>
		/// Download states reuse the names Installing and Installed, for values 1 and 2.
		/// </summary>
		None = 0,
		Installing = 1,
		Installed = 2,
		Failed = 3,
		UserCanceled = 4
	}

	/// <summary>
	/// 应用的启动状态
	/// </summary>
	public enum GSLaunchStateType {
		None = 0,
		Launching = 1,
		Launched = 2,
		Failed = 3,
		AppNotFound = 4
	}

	/// <summary>
	/// 应用操作类型
	/// </summary>
	public enum GSOperateType {
		None = 0,
		InstallState = 1,
		DownloadApp = 2,
		LaunchApp = 3,
		LaunchPcGame = 4
	}

	/// <summary>
	/// PC游戏启动状态
	/// </summary>
	public enum PCGameLaunchResultEnum {
		None = 0,
		NotInstalled = 1,
		LaunchSuccessful = 2,
		LaunchFailed = 3
	}

}
