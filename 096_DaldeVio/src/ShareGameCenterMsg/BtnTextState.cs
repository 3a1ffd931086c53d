/*
 * Button text states numbered 0 to 11, with DownLoad as the default zero value.
 */
namespace ShareGameCenterMsg
{
	public enum BtnTextState
	{
		DownLoad,
		Pause,
		Install,
		Continue,
		Installing,
		Open,
		Opening,
		Uninstalling,
		Update,
		Reserve,
		Reserved,
		QrCode
	}
}
