using Xunit;

// The plug-in keeps its state in statics (Settings, logs, the stand-in's database): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
