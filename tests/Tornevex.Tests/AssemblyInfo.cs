using Xunit;

// The game keeps its state in statics (singletons, the player loop): its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
