using Xunit;

// Tests start programs, forms and share settings files: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
