using System.Runtime.CompilerServices;

// The page messages built from 028's files are internal; the routing test sends them.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
