using Xunit;

// WinForms under Mono's X11 driver is not meant for tests running side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
