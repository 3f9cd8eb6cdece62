using Xunit;

// The console reaches the device stand-in through process-wide settings (ports in environment
// variables, the certificate callback), so test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
