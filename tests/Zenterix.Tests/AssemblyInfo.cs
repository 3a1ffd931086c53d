using Xunit;

// The parts keep their state in singletons (FXService, NetService's gateway, MsgService): test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
