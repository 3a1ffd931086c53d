namespace Zenterix.WatchFrame.MiniProgram.Api.ClientApi
{
    internal class LogApi : ClientBaseApi
    {
    }
}
