using System.Runtime.CompilerServices;

// The lite frame calls ModInterface.UpdateSkinType and ModInterface.ServerSettingInfo.
[assembly: InternalsVisibleTo("TorbeRen.MainFrame")]
