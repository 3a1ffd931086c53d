using System.Runtime.CompilerServices;

// The tests reach the view model's answer handlers.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
