/*
 * Code-behind that only loads the game navigation layout's XAML markup.
 */
using System.Windows.Controls;

namespace DaldeVio.Module.NavLayout.View
{
    public partial class GameLayout
    {
        public GameLayout()
        {
            InitializeComponent();
        }
    }
}
