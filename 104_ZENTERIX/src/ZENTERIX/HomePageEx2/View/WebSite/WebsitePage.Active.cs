namespace Zenterix.HomePageEx2.View.WebSite
{
    public partial class WebsitePage
    {
        /// <summary>
        /// The browser's own window was activated: the main window takes the focus back, so its
        /// keys keep working.
        /// </summary>
        private void HandleWebsiteActive()
        {
            BelvaTra.FXService.Instance.GetMainWnd()?.Activate();
        }
    }
}
