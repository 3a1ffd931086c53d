using Zenterix.CloudGame.Component;

namespace Zenterix.CloudGame.ViewModel
{
    /// <summary>
    /// Switches the room between its views (GameMode).
    /// </summary>
    internal interface IModeSwitcher
    {
        GameMode CurrentMode();

        void SwitchMode(GameMode mode);
    }
}
