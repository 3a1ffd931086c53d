// The "model" bus's request (126) goes through 051's NetImpl.
global using TafReq = Zenterix.MsgBus.TafReq;
global using NetImpl = BelvaTra.Net.NetImpl;
// The feedback post's helper is 178's file, which 171 compiles.
global using HttpClientManager = Zenterix.WatchFrame.FeedBack.HttpClientManager;
