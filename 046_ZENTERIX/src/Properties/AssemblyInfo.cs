using System.Runtime.CompilerServices;

// The team room's view model (internal) is tested without its windows.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
