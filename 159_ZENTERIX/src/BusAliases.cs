// The model generation means the bus request of 126 where both TafReq names are seen.
global using TafReq = Zenterix.MsgBus.TafReq;
