// BelvaTra.Net and Zenterix.MsgBus both name a TafReq; the bus's one derives from the other.
global using TafReq = Zenterix.MsgBus.TafReq;
