using Xunit;

// The libraries keep process-wide state (current units, the geometry service), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
