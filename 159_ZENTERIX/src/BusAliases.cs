// The model generation means the bus request of 126 and the sender of 044 where both names are seen.
global using TafReq = Zenterix.MsgBus.TafReq;
global using NetImpl = BelvaTra.Net.NetImpl;
