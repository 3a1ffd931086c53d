extern alias gamecenter;
// GameTaskType is built in the game center (093) from this part's file.
global using GameTaskType = gamecenter::Zenterix.GameService.GameService.Helpers.GameTaskType;
