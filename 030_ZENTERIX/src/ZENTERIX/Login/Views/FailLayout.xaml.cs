using System.Windows.Controls;

namespace Zenterix.Login.Views
{
    /// <summary>
    /// The extra inputs the server asks for after a failed account login: the picture code and the
    /// mobile token, bound to the login view model the grid hands down.
    /// </summary>
    public partial class FailLayout : StackPanel
    {
        public FailLayout()
        {
            this.InitializeComponent();
        }
    }
}
