namespace Zenterix.WatchFrame.MiniProgram.Api.ClientApi
{
    internal class PropertyApi : ClientBaseApi
    {
    }
}
