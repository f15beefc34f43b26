using Xunit;

// The programs keep their state in static members and in files of the install folder, which the tests share.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
