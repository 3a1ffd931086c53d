/*
 * Two video page kinds from 1; zero matches no member.
 */
namespace VelreNex.SolvoVo
{
    public enum VideoPageEnum
    {
        VideoWeb = 1,
        VideoPage = 2
    }
}
