using System;
using System.Threading.Tasks;

namespace Zenterix.GameCenter.GamePage.GameView.Page
{
    /// <summary>
    /// The mini game center's web page.
    /// </summary>
    public partial class MiniWebsitePage
    {
        public MiniWebsitePage()
        {
            InitializeComponent();
        }

        public void Navigate(string url)
        {
            if (Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                Browser.Navigate(uri);
            }
        }

        public Task RefreshPageAsync()
        {
            if (Browser.Source != null)
            {
                Browser.Refresh();
            }
            return Task.CompletedTask;
        }
    }
}
