/*
 * Post status is either 1 or 2, so a default 0 is neither.
 */
namespace ShareGameCenterMsg
{
	public enum GamePostStatus
	{
		Published = 1,
		PreRelease = 2
	}
}
