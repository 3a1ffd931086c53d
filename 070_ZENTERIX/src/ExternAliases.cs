extern alias recharge;

// The player index notice that 178 posts on the bus is 169's.
global using CurVideoIndexNotice = recharge::VelreNex.WelriVo.CurVideoIndexNotice;
// The emoji tag table: 128's class (128 leaves its file out), compiled here; 083 fills it, the barrage reads it.
global using EmojiStrConverter = Zenterix.WatchPageEx.ToolWnd.Module.Barrage.EmojiStrConverter;
