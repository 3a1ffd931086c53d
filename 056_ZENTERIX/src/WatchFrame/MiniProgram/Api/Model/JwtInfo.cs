/*
 * Data holder for a single jwt string, which is null until set.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Model
{
    public class JwtInfo
    {
        public string jwt { get; set; }
    }
}
