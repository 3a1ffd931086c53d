namespace Zenterix.WatchFrame.MiniProgram.Api
{
    internal partial class MiniProgramApi
    {
        // The API classes name the bus instance as CommImpl (their usings aliased the instance,
        // which C# cannot alias).
        protected static Zenterix.MessageBus.CommImpl CommImpl => Zenterix.MessageBus.CommImpl.Impl;
    }
}
