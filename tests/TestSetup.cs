using Xunit;

// WinForms under Mono and the static device state do not bear tests running side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
