/*
 * A button for one mini program, whose ExtMain is both its model and its DataContext. A click
 * clears IsHot and asks the shared mini-program manager to run that ExtMain. GetExtName and
 * IsTarget let callers find a button by name or by exact uuid.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.MiniProgram.Layout
{
    public partial class MiniProgramEntranceButton : UserControl
    {
        public ZENTERIX.ExtMain ExtMain { get; set; }

        #region

        /// <summary>
        /// Defaults to false and is reset to false by each click.
        /// </summary>
        public static readonly DependencyProperty IsHotProperty = DependencyProperty.Register("IsHot", typeof(bool), typeof(MiniProgramEntranceButton), new PropertyMetadata(false));

        public bool IsHot { set => SetValue(IsHotProperty, value); get => (bool)GetValue(IsHotProperty); }

        public MiniProgramEntranceButton(ZENTERIX.ExtMain extMain)
        {
            this.ExtMain = extMain;
            this.DataContext = extMain;
            InitializeComponent();
        }

        private void OnClickMiniProgramEntranceButton(object sender, RoutedEventArgs e)
        {
            IsHot = false;
            Util.MiniProgramsManager.TheManager.ExecuteMiniProgram(ExtMain);
        }
        #endregion

        public String GetExtName()
        {
            return ExtMain.extName;
        }

        public bool IsTarget(string extUuid)
        {
            return ExtMain.extUuid == extUuid;
        }
    }

}
