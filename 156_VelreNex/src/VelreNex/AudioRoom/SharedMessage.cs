/*
 * Shared audio room messages backed by uint; mic request is 0.
 */
namespace VelreNex.AudioRoom
{
    public enum SharedMessage : uint
    {
        kSharedMessage_ApplyMic = 0, // 请求上麦
    }
}
