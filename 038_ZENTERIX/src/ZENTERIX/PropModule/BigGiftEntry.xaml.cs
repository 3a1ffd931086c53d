/*
 * A WPF user control whose visuals come entirely from its paired XAML markup.
 */
using System.Windows.Controls;

namespace Zenterix.PropModule
{
    public partial class BigGiftEntry : UserControl
    {
        public BigGiftEntry()
        {
            // Builds the controls declared in the XAML; named elements are null before this runs.
            InitializeComponent();
        }
    }
}
