using System.Runtime.CompilerServices;

// The quiz pane's view models (internal) are tested without their windows.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
