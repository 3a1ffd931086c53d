using System.Runtime.CompilerServices;

// 118 (Zenterix.CloudGame) sends the requests of its BelvaTraProtocol.cs and Zenterix.CloudGame.cs, which this part compiles.
[assembly: InternalsVisibleTo("Zenterix.CloudGame")]
