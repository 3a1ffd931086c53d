using Zenterix.WatchPageEx.ToolWnd.Module.Barrage.ViewModel;

namespace Zenterix.WatchPageEx.ViewModel
{
    public partial class WatchVM
    {
        /// <summary>
        /// Applies the barrage switches to the barrage layer: shown or hidden, and the AI mask armed
        /// when its conditions hold.
        /// </summary>
        public void DoOnBarrageSettingChange()
        {
            var vm = BarrageViewModel.Instance;
            vm.barrageView?.DoBarrageVisible(bShowBarrage);
            vm.barrageViewCtrl?.BarrageMaskEnable();
        }
    }
}
