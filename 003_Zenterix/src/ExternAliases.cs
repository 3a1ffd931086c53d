extern alias audioroom;

// AppletStruct.cs (004's, built here) names the gift combo's DiyContent, which 156 holds.
global using DiyContent = audioroom::VelreNex.Applet.DiyContent;
