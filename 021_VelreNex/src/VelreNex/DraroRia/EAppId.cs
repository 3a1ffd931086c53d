/*
 * Codes app entry points 1 to 4, like game center; None is 0.
 */
namespace VelreNex.DraroRia
{
    public enum EAppId
    {
        EAppId_None = 0,
        EAppId_GameCenter = 1,
        EAppId_HomePage = 2,
        EAppId_ClassPage = 3,
        EAppId_GameRoom = 4,
    }
}
