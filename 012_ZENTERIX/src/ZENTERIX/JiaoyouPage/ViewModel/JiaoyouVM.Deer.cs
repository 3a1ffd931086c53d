using System.Collections.ObjectModel;
using Zenterix.JiaoyouPage.Model;
using Zenterix.JiaoyouPage.Module;

namespace Zenterix.JiaoyouPage.ViewModel
{
    /// <summary>The online list window (DeerOnlineListWnd) registers itself here and binds DeerUserList.</summary>
    public partial class JiaoyouVM
    {
        public DeerOnlineListWnd DeerWnd { get; set; }

        public bool bDeerWndShowing { get; set; }

        public ObservableCollection<DeerUserItem> DeerUserList { get; } = new ObservableCollection<DeerUserItem>();

        /// <summary>
        /// No request of the tree names this list's source; the window shows what was put into DeerUserList.
        /// </summary>
        public void FetchDeerList()
        {
        }
    }
}
