using Xunit;

// Mono's WinForms is not thread-safe: forms shown in parallel crash the test host.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
