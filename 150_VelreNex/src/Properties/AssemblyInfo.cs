using System.Runtime.CompilerServices;

// The pipe client of 004 (NamedPipeClient), built in the ExternalProxy plug-in (028), opens its pipe through HandShackeClientWrapper.
[assembly: InternalsVisibleTo("Zenterix.ExternalProxy")]
