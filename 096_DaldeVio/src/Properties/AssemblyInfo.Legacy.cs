using System.Runtime.CompilerServices;

// The older DaldeVio shell (027, built as DaldeVio.Legacy) uses the main client's pipe and bus classes.
[assembly: InternalsVisibleTo("DaldeVio.Legacy")]
