using System.Runtime.CompilerServices;

// Zenterix.AppletProxy puts the chat and video layers of this assembly's layer manager into its callers' views.
[assembly: InternalsVisibleTo("Zenterix.AppletProxy")]
