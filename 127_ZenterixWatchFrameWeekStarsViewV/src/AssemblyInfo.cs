using System.Runtime.CompilerServices;

// 097 (Zenterix.PropertyView) fills the week-star rows compiled here.
[assembly: InternalsVisibleTo("Zenterix.PropertyView")]
