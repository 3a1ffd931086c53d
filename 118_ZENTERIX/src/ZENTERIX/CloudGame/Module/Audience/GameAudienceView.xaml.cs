/*
 * Code-behind for the audience view. It loads the XAML, then builds a GameAudienceVM from the view
 * and the shared model's query interface, and makes that view model the binding source. Visibility
 * changes are passed on to the view model.
 */
using System;
using System.Windows;
using Zenterix.CloudGame.Interface;
using Zenterix.CloudGame.ViewModel;
using Zenterix.CloudGame.Utility;

namespace Zenterix.CloudGame.Module.Audience
{
    /// <summary>
    /// Interaction logic for GameAudienceView.xaml
    /// </summary>
    public partial class GameAudienceView
    {
        GameAudienceVM _vm;
        public GameAudienceView()
        {
            InitializeComponent();

            // The view model is built after InitializeComponent, so the view it receives already
            // has its XAML content loaded.
            DataContext = _vm = new GameAudienceVM(this, CGModelInstance.Instance.QueryInterface);
        }
       
        private void _onGameAudienceViesVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                _vm.OnHostViewVisibleChanged(sender, e);
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
                // The error message is logged, and then the original exception is rethrown to the
                // caller.
                throw;
            }
           
        }
    }
}
