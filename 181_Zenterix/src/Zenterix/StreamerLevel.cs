/*
 * Streamer levels: default is 0, ordinary is 1 and special is 2.
 */
namespace ZENTERIX
{
    public enum StreamerLevel
    {
        StreamerLevel_Default = 0,
        StreamerLevel_Ordinary=1,
        StreamerLevel_Special=2
    }
}
