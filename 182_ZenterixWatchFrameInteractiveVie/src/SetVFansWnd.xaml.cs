using System;
using System.Windows;
using Zenterix.WatchFrame.InteractiveView.Model;
using Zenterix.WatchFrame.InteractiveView.ViewModel;

namespace Zenterix.WatchFrame.InteractiveView
{
    /// <summary>
    /// Grants the V-fans badge to a fan for 30 days, 90 days or for ever (-1), as UnSetVFansWnd
    /// revokes it; it shows how many of the presenter's grants are used.
    /// </summary>
    public partial class SetVFansWnd : Window
    {
        private ChatViewModel chatViewModel = null;
        private long lFansUid = 0;
        private string sFansNickName = "";
        private int iCurCount = 0;
        private int iMaxCount = 0;

        public SetVFansWnd()
        {
            InitializeComponent();
        }

        public void Initialize(long uid, string nickName, ChatViewModel _chatViewModel, int curCount, int maxCount)
        {
            chatViewModel = _chatViewModel;
            lFansUid = uid;
            sFansNickName = nickName;
            iCurCount = curCount;
            iMaxCount = maxCount;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            UserName.Text = sFansNickName;
            CountText.Text = string.Format("{0}/{1}", iCurCount, iMaxCount);
        }

        private void OKbtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (chatViewModel != null)
                {
                    VFansInfoModel model = new VFansInfoModel();
                    model.lUid = lFansUid;
                    model.iOperate = 1;
                    model.iEffectDay = Day30Radio.IsChecked == true ? 30 : (Day90Radio.IsChecked == true ? 90 : -1);
                    chatViewModel.SetBadgeVFansReq(model);
                }
                this.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
