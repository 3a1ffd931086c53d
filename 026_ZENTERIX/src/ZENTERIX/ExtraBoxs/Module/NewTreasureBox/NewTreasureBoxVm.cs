using BelvaTra.UI;

namespace Zenterix.ExtraBoxs.Module.NewTreasureBox
{
    public class NewTreasureBoxVm : ViewModelBase
    {
        public static NewTreasureBoxVm Instance { get; } = new NewTreasureBoxVm();
    }
}
