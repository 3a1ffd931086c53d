namespace Zenterix.MessageBus.CmdWin
{
    /// <summary>
    /// The home page (175) has loaded; posted once its first screen is shown.
    /// </summary>
    public class HomePageLoadFinshNotice
    {
    }
}
