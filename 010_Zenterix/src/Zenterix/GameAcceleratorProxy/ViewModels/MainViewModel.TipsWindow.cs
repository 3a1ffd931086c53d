namespace Zenterix.GameAcceleratorProxy.ViewModels
{
    partial class MainViewModel
    {
        private TipsWindow _tipsWindow;

        public void CloseTipsWindow()
        {
            _tipsWindow?.CloseTips();
            _tipsWindow = null;
        }
    }
}
