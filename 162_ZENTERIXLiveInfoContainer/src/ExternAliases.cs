// 090's pane also compiles protocol structs that 139 holds (GetRelationReq/Rsp), hence its alias.
extern alias tvview;
extern alias watchpage;
global using TVImpl = tvview::Zenterix.WatchFrame.TVView.TVImpl;
// 183 holds the match-room list request; its other protocol copies clash with 139.
global using GetMatchPresenterListReq = watchpage::ZENTERIX.GetMatchPresenterListReq;
global using GetMatchPresenterListRsp = watchpage::ZENTERIX.GetMatchPresenterListRsp;
