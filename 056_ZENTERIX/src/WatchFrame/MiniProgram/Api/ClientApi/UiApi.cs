namespace Zenterix.WatchFrame.MiniProgram.Api.ClientApi
{
    internal class UiApi : ClientBaseApi
    {
    }
}
