namespace Zenterix.WatchFrame.MiniProgram.Api.ClientApi
{
    internal class LivingInfoApi : ClientBaseApi
    {
    }
}
