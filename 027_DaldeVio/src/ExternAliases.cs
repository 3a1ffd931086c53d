extern alias externalproxy;

// 028 is referenced under an alias (its ZalneLin and PerformanceMonitor structs repeat 096's); the watch proxy takes its EnterWatch.
global using EnterWatch = externalproxy::VelreNex.SolvoVo.EnterWatch;
