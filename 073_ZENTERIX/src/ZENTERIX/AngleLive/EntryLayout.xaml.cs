/*
 * Binds the view to the shared AngleLiveVM before InitializeComponent builds the bindings.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.AngleLive.ViewModel;

namespace Zenterix.AngleLive
{
    public partial class EntryLayout : UserControl
    {
        public EntryLayout()
        {
            this.DataContext = AngleLiveVM.Instance;
            InitializeComponent();
        }
    }
}
