extern alias daldevio;

// BelvaTra (044) has a LogHelper too; the files here mean their own.
global using LogHelper = Zenterix.GameAcceleratorProxy.Helpers.LogHelper;
global using AppServerCfg = daldevio::VelreNex.WelriVo.AppServerCfg;
