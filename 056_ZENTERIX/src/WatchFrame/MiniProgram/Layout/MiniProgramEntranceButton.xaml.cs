/*
 * Entry button for one mini program, bound to its ExtMain. A click clears the IsHot flag, then
 * asks the shared manager to launch that mini program.
 */
using System.Windows;
using System.Windows.Controls;
using ZENTERIX;
using Zenterix.WatchFrame.MiniProgram.Util;

namespace Zenterix.WatchFrame.MiniProgram.Layout
{
    public partial class MiniProgramEntranceButton
    {
        public static readonly DependencyProperty IsHotProperty = DependencyProperty.Register(
            "IsHot", typeof(bool), typeof(MiniProgramEntranceButton), new PropertyMetadata(default(bool)));

        public ExtMain ExtMain { get; set; }

        public  bool IsHot
        {
            get => (bool)GetValue(IsHotProperty);
            set => SetValue(IsHotProperty, value);
        }

        public MiniProgramEntranceButton(ExtMain extMain)
        {
            ExtMain = extMain;
            DataContext = extMain;
            InitializeComponent();
        }

        void OnClickMiniProgramEntranceButton(object sender, RoutedEventArgs e)
        {
            // Cleared before the launch call, so the flag is off even if launching throws.
            IsHot = false;
            MiniProgramsManager.TheManager.ExecuteMiniProgram(ExtMain);
        }

        public string GetExtName()
        {
            return ExtMain.extName;
        }

        public bool IsTarget(string extUuid)
        {
            // Ordinal string equality, so a null extUuid matches only a mini program whose extUuid
            // is also null.
            return ExtMain.extUuid == extUuid;
        }
    }
}
