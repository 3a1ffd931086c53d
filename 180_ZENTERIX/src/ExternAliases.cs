extern alias homepage;
extern alias chatview;

// 031's ZENTERIX_Hemi.cs names structs that only the home page (156) and the chat view (140) compile; the rest of both stays out of sight.
global using AllGameMd5Info = homepage::ZENTERIX.AllGameMd5Info;
global using AuditorItem = chatview::ZENTERIX.AuditorItem;
