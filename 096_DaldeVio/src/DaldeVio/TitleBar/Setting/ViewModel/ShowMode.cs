/*
 * Two window display modes, where EShowInTaskBar is 0 and so is the default.
 */
namespace DaldeVio.TitleBar.Setting.ViewModel
{
	public enum ShowMode
	{
		EShowInTaskBar,
		EShowInTray
	}
}
