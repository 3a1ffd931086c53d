/*
 * Request kinds; a default-initialised value is Room (0), not None (-1).
 */
namespace BelvaTra.ComResource
{
    public enum EReqType
    {
        None = -1,
        Room = 0,
        AngleLive = 1
    }
}
