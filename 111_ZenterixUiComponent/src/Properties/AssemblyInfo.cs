using System.Runtime.CompilerServices;

// The page's calls into script objects (ScriptingObjectInvoker, internal) are tested without the control.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
