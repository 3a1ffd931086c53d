using System.Runtime.CompilerServices;

// The tests reach the search history file (XmlFunc).
[assembly: InternalsVisibleTo("Zenterix.Tests")]
