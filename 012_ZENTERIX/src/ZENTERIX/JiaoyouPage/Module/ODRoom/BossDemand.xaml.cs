/*
 * A user control whose bindings resolve against the shared JiaoyouVM singleton, which the
 * constructor sets as its data context once the markup has loaded.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoyouPage.ViewModel;
using BelvaTra;

namespace Zenterix.JiaoyouPage.Module.ODRoom
{
    public partial class BossDemand : UserControl
    {
        #region Property

        private JiaoyouVM vm;

        #endregion

        #region Method

        public BossDemand()
        {
            this.InitializeComponent();
            vm = JiaoyouVM.Instance;
            DataContext = vm;
        }
        #endregion
    }
}
