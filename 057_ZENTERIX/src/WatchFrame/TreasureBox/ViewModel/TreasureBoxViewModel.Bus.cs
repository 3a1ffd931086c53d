namespace Zenterix.WatchFrame.TreasureBox.ViewModel
{
    internal partial class TreasureBoxViewModel
    {
        // The view model names the buses' instances as CommImpl and NetImpl (its usings aliased the
        // instances, which C# cannot alias).
        private static Zenterix.MessageBus.CommImpl CommImpl => Zenterix.MessageBus.CommImpl.Impl;
        private static Zenterix.MessageBus.NetImpl NetImpl => Zenterix.MessageBus.NetImpl.Impl;
    }
}
