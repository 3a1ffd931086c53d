/*
 * Message codes stored as uint; kSharedMessage_ApplyMic, with value 0, is the only member.
 */
namespace VelreNex.AudioRoom
{
    public enum SharedMessage: uint
    {
        kSharedMessage_ApplyMic = 0  //SeatAction
    }

}
