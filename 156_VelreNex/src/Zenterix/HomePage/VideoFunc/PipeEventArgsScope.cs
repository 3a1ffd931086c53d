// The pipe servers are compiled from 104's files (namespace Zenterix.HomePageEx2.PlayerModel); they
// raise this part's PipeReadEventArgs and PipeErrorEventArgs, which ProcessManager handles.
global using Zenterix.HomePage.VideoFunc;
