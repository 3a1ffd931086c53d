using System.Runtime.CompilerServices;

// The older agent (082) opens the login window that this agent compiles.
[assembly: InternalsVisibleTo("BelvaTra.LoginAgent.Legacy")]
