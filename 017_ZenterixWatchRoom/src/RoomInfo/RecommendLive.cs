using System.Windows.Controls;

namespace Zenterix.RoomInfo
{
    public static class RecommendLive
    {
        public class Impl
        {
            /// <summary>
            /// The tool window's recommend slot: nothing in the tree says what it lists, so it holds
            /// one empty panel, moved into the grid that asks for it.
            /// </summary>
            private static Grid _view;

            public static void CreateRecommendView(Grid gr)
            {
                if (_view == null)
                {
                    _view = new Grid();
                }
                (_view.Parent as Panel)?.Children.Remove(_view);
                gr.Children.Add(_view);
            }
        }
    }
}
