// The player pipe structs StopNotice and PauseNotice and the key capture are compiled by 156, which
// this part references under an alias.
extern alias homepage;
global using StopNotice = homepage::QuaneRex.StopNotice;
global using PauseNotice = homepage::QuaneRex.PauseNotice;
global using KeyInputCapture = homepage::Zenterix.VideoManagerWindow.VodPlayer.KeyInputCapture;
