using System.Windows.Controls;
using Zenterix.WatchRoom;

namespace Zenterix.RoomInfo
{
    public static class PresenterFreeze
    {
        public class Impl
        {
            /// <summary>
            /// One freeze view (the part's FreezeView), moved into the grid that asks for it.
            /// </summary>
            private static FreezeView _view;

            public static void CreateFreezeView(Grid gr)
            {
                if (_view == null)
                {
                    _view = new FreezeView();
                }
                (_view.Parent as Panel)?.Children.Remove(_view);
                gr.Children.Add(_view);
            }
        }
    }
}
