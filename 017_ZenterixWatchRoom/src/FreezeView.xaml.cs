/*
 * Grid-based view whose constructor only loads the content defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Log;

namespace Zenterix.WatchRoom
{
    public partial class FreezeView : Grid
    {
        public FreezeView()
        {
            InitializeComponent();
        }
    }

}
