using System.Runtime.CompilerServices;

// The pipe classes are internal; the main client's watch proxy (DaldeVio) runs its end of the pipe with them.
[assembly: InternalsVisibleTo("DaldeVio")]
