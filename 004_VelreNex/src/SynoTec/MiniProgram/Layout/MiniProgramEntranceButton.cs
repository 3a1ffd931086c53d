using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;


namespace SynoTec.MiniProgram.Layout
{
    /// <summary>
    /// 小游戏入口按钮
    /// </summary>
    public partial class MiniProgramEntranceButton : UserControl
    {
        /// <summary>
        /// 小游戏信息
        /// </summary>
        public MidExtQuery.ExtMain ExtMain { get; set; }

        /// <summary>
        /// 创建入口按钮
        /// </summary>
        /// <param name="extMain">小游戏信息对象</param>
        public MiniProgramEntranceButton(MidExtQuery.ExtMain extMain)
        {
            ExtMain = extMain;
            // The button binds to the mini-app info object itself, so the XAML path extName reads
            // its name.
            DataContext = extMain;
            InitializeComponent();
        }

        /// <summary>
        /// 红点提示
        /// </summary>
        public static readonly DependencyProperty IsHotProperty =
            DependencyProperty.Register("IsHot", typeof(bool), typeof(MiniProgramEntranceButton), new PropertyMetadata(false));


        /// <summary>
        /// 是否HOT
        /// </summary>
        public bool IsHot
        {
            // The red-dot image is shown while this is true; the XAML finds it through the parent
            // UserControl, not the DataContext.
            get { return (bool)GetValue(IsHotProperty); }
            set { SetValue(IsHotProperty, value); }
        }

        /// <summary>
        /// 点击按钮
        /// </summary>
        /// <param name="sender">控件对象</param>
        /// <param name="e">触发事件</param>
        private void OnClickMiniProgramEntranceButton(object sender, RoutedEventArgs e)
        {
            // Any click clears the "new" marker; nothing here sets it back.
            IsHot = false;
        }

        /// <summary>
        /// 获取小游戏名称
        /// </summary>
        /// <returns></returns>
        public string GetExtName()
        {
            return ExtMain.extName;
        }

        /// <summary>
        /// 判断是否为指定小游戏
        /// </summary>
        /// <param name="extUuid">小游戏id</param>
        /// <returns></returns>
        public bool IsTarget(string extUuid)
        {
            // Matches by uuid only, with ordinal string equality.
            return ExtMain.extUuid == extUuid;
        }
    }
}
