// The pipe read state of the EndPoint, held by CP.IPC (019), whose EndPoint this one repeats.
global using AsyncState = CP.IPC.AsyncState;
