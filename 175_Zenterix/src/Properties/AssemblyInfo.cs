using System.Runtime.CompilerServices;

// The saved settings and the stream choice (internal) are tested without the page.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
