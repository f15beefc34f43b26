using Xunit;

// The programs keep their state in statics (settings, log folder, listener) and in files of the install folder,
// which the tests share, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
