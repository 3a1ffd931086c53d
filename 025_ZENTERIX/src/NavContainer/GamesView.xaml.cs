/*
 * Code-behind for a control that builds its XAML content and then binds itself to the single
 * shared NavViewModel, so it shows the same navigation state as every other view bound to that
 * instance.
 */
#region using Namespace
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Zenterix.NavContainer.ViewModel;
#endregion

namespace Zenterix.NavContainer
{
    /// <summary>
    /// View for game navigate
    /// </summary>
    public partial class GamesView : UserControl
    {

        #region Functions
        /// <summary>
        /// Constructor
        /// </summary>
        public GamesView()
        {
            InitializeComponent();
            this.DataContext = NavViewModel.Instance();
        }
        #endregion
    }
}
