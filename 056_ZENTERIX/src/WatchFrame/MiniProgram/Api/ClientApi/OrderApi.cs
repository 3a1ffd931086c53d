namespace Zenterix.WatchFrame.MiniProgram.Api.ClientApi
{
    internal class OrderApi : ClientBaseApi
    {
    }
}
