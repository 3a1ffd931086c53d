/*
 * Auto is -1, so Get, Pause and Cancel follow implicitly as 0, 1 and 2.
 */
namespace ShareGameCenterMsg.CrossMsg
{
	public enum GetGameCommand
	{
		Auto = -1,
		Get,
		Pause,
		Cancel
	}
}
