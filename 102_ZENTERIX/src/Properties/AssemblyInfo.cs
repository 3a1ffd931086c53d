using System.Runtime.CompilerServices;

// The send helper (ViewModel/SendPropViewModel.cs, internal) is tested without the panel.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
