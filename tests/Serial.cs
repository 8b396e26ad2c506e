// The engine stand-in, the game systems (CGameRoot's static fields), Messenger and the Apollo
// loopback are process-wide, so test classes must not run at the same time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
