namespace Zenterix.AnchorFrame.Func
{
    // The file reached the bus singletons through aliases of their Impl properties, which C# can't alias.
    partial class UpdateManager
    {
        private static Zenterix.MessageBus.CommImpl CommImpl => Zenterix.MessageBus.CommImpl.Impl;
        private static Zenterix.MessageBus.NetImpl NetImpl => Zenterix.MessageBus.NetImpl.Impl;
    }
}
