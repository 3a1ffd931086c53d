namespace Zenterix.WatchFrame.MiniProgram.Api.ClientApi
{
    internal class WupApi : ClientBaseApi
    {
    }
}
