using System;
using System.Windows.Controls;
using Zenterix.AnchorPage.ViewModel;

namespace Zenterix.AnchorPage.View
{
    /// <summary>
    /// The page while the presenter module runs: the module draws into the hosted window.
    /// </summary>
    public partial class OKView : UserControl
    {
        public OKView()
        {
            InitializeComponent();
            moduleHost.WindowCreated += (s, e) =>
            {
                ProcessMgr.Instance.hHostWnd = moduleHost.Handle.ToInt64();
            };
        }
    }
}
