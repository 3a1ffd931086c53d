using System.Runtime.CompilerServices;

// SynoTec (004) sends the ad page's messages (DaldeVio.Web2.Models) to the mini program.
[assembly: InternalsVisibleTo("SynoTec")]
