using System.Runtime.CompilerServices;

// The older kit binding (136) builds on this one: its wrapper calls the exports and helpers kept here.
[assembly: InternalsVisibleTo("LibELRILIASharp.Legacy")]
