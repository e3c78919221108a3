using Xunit;

// The app keeps static state (session, current place, caches), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
