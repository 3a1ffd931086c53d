// Uris of the room broadcasts (MABrocastToRoomReq); the code gives no values, so they are numbered from 0.
namespace Zenterix.Teammate.LocalTaf
{
    public enum TransmitUri_const
    {
        JoinMaixu_URI = 0,
        LeaveMaixu_URI = 1,
        Room_Extern_Data_URI = 2,
    }
}
