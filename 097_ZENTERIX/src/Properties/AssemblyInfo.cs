using System.Runtime.CompilerServices;

// 038's WeekStarViewModel fills the week-star rows of this part.
[assembly: InternalsVisibleTo("Zenterix.PropModule")]
