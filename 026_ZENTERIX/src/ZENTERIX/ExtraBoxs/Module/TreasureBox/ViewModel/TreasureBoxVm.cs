using BelvaTra.UI;

namespace Zenterix.ExtraBoxs.Module.TreasureBox.ViewModel
{
    public class TreasureBoxVm : ViewModelBase
    {
        public static TreasureBoxVm Instance { get; } = new TreasureBoxVm();
    }
}
