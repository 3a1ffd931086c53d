using System.Windows.Controls;

namespace Zenterix.WatchPageEx.Right
{
    /// <summary>
    /// The side column of the page (chat and props are loaded as plug-ins by the room).
    /// </summary>
    public partial class RightContainer : UserControl
    {
        public RightContainer()
        {
            InitializeComponent();
        }
    }
}
