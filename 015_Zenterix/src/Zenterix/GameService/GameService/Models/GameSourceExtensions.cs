/*
 * Treats the Local and ReserveAutoDownload sources as silent. Every other source returns false.
 */
namespace Zenterix.GameService.GameService.Models
{
    internal static class GameSourceExtensions
    {
        public static bool IsSilence(this GameSourceEnum source)
        {
            return source == GameSourceEnum.Local || source == GameSourceEnum.ReserveAutoDownload;
        }
    }
}
