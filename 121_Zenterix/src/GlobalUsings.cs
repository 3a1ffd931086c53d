// The player pipe structs StopNotice and PauseNotice and the key capture are compiled by 156, SeekVodNotice
// (168's ZenterixStructs.cs) by 086, which this part references under aliases.
extern alias homepage;
extern alias teldavio;
global using StopNotice = homepage::QuaneRex.StopNotice;
global using PauseNotice = homepage::QuaneRex.PauseNotice;
global using SeekVodNotice = teldavio::QuaneRex.SeekVodNotice;
global using KeyInputCapture = homepage::Zenterix.VideoManagerWindow.VodPlayer.KeyInputCapture;
