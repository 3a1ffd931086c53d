// The "model" bus's request (126) goes through 051's NetImpl.
global using TafReq = Zenterix.MsgBus.TafReq;
global using NetImpl = BelvaTra.Net.NetImpl;

// The history records the bar keeps are the person page's (077) older ones.
global using LocalHistoryRecord = Zenterix.Person.LocalProtocal.OldHistory.LocalHistoryRecord;
global using RecentWatchRecord = Zenterix.Person.LocalProtocal.OldHistory.RecentWatchRecord;
global using HistoryItem = Zenterix.Person.LocalProtocal.OldHistory.HistoryItem;
global using RecentWatchItem = Zenterix.Person.LocalProtocal.OldHistory.RecentWatchItem;
