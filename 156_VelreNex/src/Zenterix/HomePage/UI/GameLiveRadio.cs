namespace Zenterix.HomePage.UI
{
    /// <summary>
    /// The game card of the live tag list: the animated radio of 175's home page
    /// (Zenterix.ViewFrame.HomePageEx.UI.GameLiveRadio, compiled here from its file) under the
    /// name this page's markup and code use.
    /// </summary>
    public class GameLiveRadio : Zenterix.ViewFrame.HomePageEx.UI.GameLiveRadio
    {
    }
}
