// The game service (015) uses GameTaskType, whose file this part builds by link.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Zenterix.GameService")]
