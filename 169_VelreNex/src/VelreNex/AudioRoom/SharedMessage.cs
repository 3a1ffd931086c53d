/*
 * Audio room shared message codes, stored as unsigned integers.
 */
namespace VelreNex.AudioRoom
{
	#region AudioRoom

	public enum SharedMessage : uint
	{
		kSharedMessage_ApplyMic = 0,
	}
	#endregion
}
