using System.Windows.Controls;
using Zenterix.LiveInfoContainer.ViewModel;

namespace Zenterix.RecommendLives
{
    /// <summary>
    /// The recommended lives shown over the video while the room is off air or has no stream. The
    /// list and its request are the room category's (162's RecommendVM), whose game the info pane sets.
    /// </summary>
    public class RecommendImpl
    {
        private static RecommendView _view = null;

        public static void Dostart(long lPid, bool bLiving, bool bHasReplay)
        {
            // A replay fills the video area, so the list is asked only when there is none.
            if (!bHasReplay)
            {
                RecommendVM.Instance().ReqRecommend();
            }
        }

        public static void CreateFansView(Grid gr)
        {
            if (_view == null)
            {
                _view = new RecommendView();
            }
            if (_view.Parent != gr)
            {
                (_view.Parent as Panel)?.Children.Remove(_view);
                gr.Children.Add(_view);
            }
        }
    }
}
