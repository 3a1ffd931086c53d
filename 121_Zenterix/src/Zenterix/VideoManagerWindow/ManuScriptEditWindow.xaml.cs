/*
 * A manuscript edit window backed by the ManuScriptEditViewModel instance. The constructor loads
 * the given manuscript info into the view model and checks the matching source-type radio button.
 * Closing asks for confirmation when nothing has been committed and the reminder setting is on.
 * When the window is closed, the view model instance is released, so each new window starts from
 * Instance() again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.VideoManagerWindow.Model;
using BelvaTra.MsgBox;
using Zenterix.VideoManagerWindow.ViewModel;

namespace Zenterix.VideoManagerWindow
{
    /// <summary>
    /// ManuScriptEditWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ManuScriptEditWindow : Window
    {
        //编辑稿件信息返回结果值，true:编辑完成(有的信息发生了变化)
        public bool bEditResult = false;

        //是否已经提交
        public bool bHasCommited = false;

        public ManuScriptEditWindow(Model.VideoNetService.ManuScriptInfo videoEditInfo)
        {
            ManuScriptEditViewModel viewModel = ManuScriptEditViewModel.Instance();
            this.DataContext = viewModel;
            // The data context is set before InitializeComponent so bindings resolve immediately,
            // and the view model gets a back reference to this window.
            InitializeComponent();
            this.UseLayoutRounding = true;

            viewModel.CurrentEditWindow = this;

            if (videoEditInfo != null)
            {
                viewModel.InitInfo(videoEditInfo);

                // Only original and reproduced sources select a button. Any other source type, or
                // a null info, leaves both unchecked.
                if (videoEditInfo.eSourceType == Model.VideoNetService.ManuScriptSourceTye.kOriginal)
                {
                    baseInfoPage.originalSourceBtn.IsChecked = true;
                }
                else if (videoEditInfo.eSourceType == Model.VideoNetService.ManuScriptSourceTye.kReproduced)
                {
                    baseInfoPage.reproducedSourceBtn.IsChecked = true;
                }
            }

            this.Closed += ManuScriptEditWindow_Closed;
            this.Closing += ManuScriptEditWindow_Closing;
        }

        void ManuScriptEditWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // No prompt appears once bHasCommited is true or when the user has turned the reminder
            // off. In those cases the close always proceeds.
            if (!bHasCommited && VideoMgrSettings.Instance().bRemindMeOnCloseEditWindow)
            {
                var opt = new MsgBoxOption()
                {
                    MsgText = "编辑未完成，信息将不会被保存，确认退出？",
                    Icon = IconType.Question,
                    ParentWnd = this,
                };

                // The answer is written into e.Cancel, which only has an effect if the callback
                // runs before this Closing handler returns. A false answer keeps the window open.
                opt.Act += delegate(bool bRet)
                {
                    if (!bRet)
                    {
                        e.Cancel = true;
                    }
                };
                MsgBoxService.ShowSync(opt);
            }
        }

        void ManuScriptEditWindow_Closed(object sender, EventArgs e)
        {
            // This pairs with the Instance() call in the constructor and releases the shared edit
            // view model when the window goes away.
            ManuScriptEditViewModel.FreeInstance();
        }

        private void TitleLayout_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
