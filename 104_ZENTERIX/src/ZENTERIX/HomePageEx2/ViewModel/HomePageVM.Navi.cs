using BelvaTra.UI;
using Zenterix.HomePageEx2.View.Navigation;

namespace Zenterix.HomePageEx2.ViewModel
{
    // What the navigation bar and its manager window call on the view model.
    public partial class HomePageVM : ViewModelBase
    {
        public void ShowFirstNavi(bool bShow)
        {
            bFirstNaviShow = bShow;
        }

        public void CreateWnd()
        {
            if (NaviWnd == null)
            {
                NaviWnd = new NaviManageWnd();
                NaviWnd.Closed += (s, e) => NaviWnd = null;
            }
            NaviWnd.Show();
            NaviWnd.Activate();
        }
    }
}
