namespace Zenterix.WatchFrame.MiniProgram.Api.ClientApi
{
    internal class ReporterApi : ClientBaseApi
    {
    }
}
