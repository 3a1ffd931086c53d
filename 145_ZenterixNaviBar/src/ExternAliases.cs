extern alias nav;

// The nav config of LocalProtocal, as 025 holds it.
global using NavViewCfg = nav::Zenterix.NavContainer.NavCfg.NavViewCfg;
global using GameGroup = nav::Zenterix.NavContainer.NavCfg.GameGroup;
global using GameItem = nav::Zenterix.NavContainer.NavCfg.GameItem;
