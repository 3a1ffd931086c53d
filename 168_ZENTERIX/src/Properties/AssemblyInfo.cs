using System.Runtime.CompilerServices;

// The player's pipes and process manager (VideoFunc, internal) are tested without the window.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
