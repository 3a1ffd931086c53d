using System.Runtime.CompilerServices;

// The player's pipes and process manager (VideoFunc, internal) are tested without the window.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
// The room page (128) drives the player through ProcessManager (its SEIListerManager).
[assembly: InternalsVisibleTo("Zenterix.WatchPageEx")]
