using System.Runtime.CompilerServices;

// The boat lotto's view model (internal) is tested without its windows.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
