/*
 * Numbers VOD token kinds, read as 1 and write as 2; zero names neither.
 */
namespace ZENTERIX
{
    public enum VOD_TOKEN_TYPE
    {
        VOD_READ = 1,
        VOD_WRITE = 2
    }
}
