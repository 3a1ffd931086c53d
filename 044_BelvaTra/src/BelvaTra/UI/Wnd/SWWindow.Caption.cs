using System.Windows.Controls;

namespace BelvaTra.UI.Wnd
{
    public partial class SWWindow
    {
        // The caption buttons of the window's template, null until it is applied or when it has none.
        public Button CloseButton => GetTemplateChild("CloseButton") as Button;
        public Button MinimizeButton => GetTemplateChild("MinimizeButton") as Button;
        public Button MaximizeButton => GetTemplateChild("MaximizeButton") as Button;
        public Button RestoreButton => GetTemplateChild("RestoreButton") as Button;
    }
}
