using System.Runtime.CompilerServices;

// The tests read the box pane's view model (internal) through its own singleton.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
