/*
 * A settings holder whose string property starts empty rather than null.
 */
namespace Zenterix.ExtraBoxs.Module.TreasureBox.ViewModel
{
    public class LocalTreasureBoxSetting
    {
        public bool ShwoTreasureBoxTip { get; set; }
        public string FirstTreasureBoxData { get; set; } = "";
    }
}
