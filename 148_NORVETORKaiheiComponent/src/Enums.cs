namespace NORVETOR.KaiheiComponent
{
    /// <summary>
    /// A stream's user type in the room info; the owner is 1, as the audio room's EHYAudioChatRoomUserType gives.
    /// </summary>
    public enum EUserType
    {
        kUserType_Owner = 1,
    }

    /// <summary>
    /// Prop types the chat treats apart; the code gives no number, so it counts from 0.
    /// </summary>
    public enum EMCPropType
    {
        EMCPropType_Revenge = 0,
    }
}
