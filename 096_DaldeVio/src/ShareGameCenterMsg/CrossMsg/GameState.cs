/*
 * Game states 0 to 13 with the same names and order as AppStateEnum, so a cast by value keeps the
 * name.
 */
namespace ShareGameCenterMsg.CrossMsg
{
	public enum GameState
	{
		None,
		Downloading,
		Paused,
		Downloaded,
		Installing,
		DownloadError,
		InstallError,
		Installed,
		Launching,
		Running,
		Uninstalling,
		NeedUpdate,
		Reserve,
		Reserved
	}
}
