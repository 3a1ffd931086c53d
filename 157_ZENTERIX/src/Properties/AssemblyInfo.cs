using System.Runtime.CompilerServices;

// The stream line choice (Model/StreamFunc, internal) is tested without the page.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
