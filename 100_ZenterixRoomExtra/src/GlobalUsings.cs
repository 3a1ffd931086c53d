extern alias chatview;
extern alias zpack;
// BelvaTra.Net and Zenterix.MsgBus both name a TafReq and a NetImpl; the bus's request derives from
// the other and goes through 051's NetImpl, as in 097 and 113.
global using TafReq = Zenterix.MsgBus.TafReq;
global using NetImpl = BelvaTra.Net.NetImpl;
// The super-fans window is opened by 165's CmdWin message, which 097's sends post too (one type for
// the handler that registers it); 169 imports both bus namespaces, so no second one is written.
global using ShowOpenSuperFansWnd = Zenterix.MessageBus.CmdWin.ShowOpenSuperFansWnd;
// The fans badge notice is built in 140, seen here under its alias.
global using BadgeScoreChanged = chatview::ZENTERIX.BadgeScoreChanged;
// The TV view's second-level windows stand only in 090 (the TV view this part references), bound to its view model.
global using BarrageModelWnd = Zenterix.WatchFrame.TVView.BarrageModelWnd;
global using GiftModelWnd = Zenterix.WatchFrame.TVView.GiftModelWnd;
global using AccompnayModelWnd = Zenterix.WatchFrame.TVView.AccompnayModelWnd;
// The express lottery's box scores and big records stand only in 031, seen here under its alias.
global using BoxScore = zpack::ZENTERIX.BoxScore;
global using BigRecord = zpack::ZENTERIX.BigRecord;
