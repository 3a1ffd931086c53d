using System.Windows.Controls;
using System.Windows.Documents;
using Zenterix.HomePageEx2.ViewModel;

namespace Zenterix.HomePageEx2.View
{
    /// <summary>
    /// The home page's main view: PluginImpl builds it, the view model adds the web site panel to it.
    /// </summary>
    public partial class EntryLayout : UserControl
    {
        public EntryLayout()
        {
            InitializeComponent();
            DataContext = HomePageVM.Instance;
            HomePageVM.Instance.pageEntry = this;
        }

        public void CleanAdornerHover()
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
            Adorner[] adorners = layer?.GetAdorners(this);
            if (adorners == null)
                return;
            foreach (Adorner adorner in adorners)
                layer.Remove(adorner);
        }
    }
}
