using System.Windows.Controls;

namespace Zenterix.Setting
{
    /// <summary>
    /// The entry the title layout (172 ViewLayout) calls with the grid that holds the setting button.
    /// </summary>
    public static class SettingImpl
    {
        public static void CreateCtrlView(Panel parent)
        {
            parent.Children.Add(Impl.CreateCtrl());
        }
    }
}
