namespace Zenterix.WatchFrame.MiniProgram.Api.ClientApi
{
    // MiniProgramClientApi adds it to the client group; the page functions it answered stand in no file,
    // so a call to it is answered UnsupportedOperation by the base.
    internal class OrderApi : ClientBaseApi
    {
    }
}
