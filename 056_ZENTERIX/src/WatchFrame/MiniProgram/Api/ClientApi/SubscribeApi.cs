namespace Zenterix.WatchFrame.MiniProgram.Api.ClientApi
{
    internal class SubscribeApi : ClientBaseApi
    {
    }
}
