namespace Zenterix.PlayerModel.ViewModel
{
    /// <summary>
    /// The tool window's mode as the room's ToolWnd passes it (int): 1 full screen, 2 the mini
    /// window, whose tool bar sits at the bottom.
    /// </summary>
    public enum ToolsWndMode
    {
        FullScreenMode = 1,
        BottomMode = 2,
    }
}
