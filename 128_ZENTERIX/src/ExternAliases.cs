// The structs the page takes from parts it sees under an alias (see the project file), named for all its files.
extern alias audioroom;
extern alias recharge;

global using DiyContent = audioroom::VelreNex.Applet.DiyContent;
global using BarrageTipNotice = recharge::VelreNex.WelriVo.BarrageTipNotice;
