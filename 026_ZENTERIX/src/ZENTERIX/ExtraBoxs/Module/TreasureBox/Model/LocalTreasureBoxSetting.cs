/*
 * Holds the first treasure box's data as a string, empty by default.
 */
namespace Zenterix.ExtraBoxs.Module.TreasureBox.Model
{
    public class LocalTreasureBoxSetting
    {
        /// <summary>
        /// 第一个宝箱数据
        /// </summary>
        public string FirstTreasureBoxData { get; set; } = "";

    }
}
