// The game keeps its managers in static singletons, as Unity scripts do: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
