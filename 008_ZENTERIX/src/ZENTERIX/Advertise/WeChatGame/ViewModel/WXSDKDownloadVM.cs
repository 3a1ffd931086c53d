/*
 * A view model holding one integer progress value; the iProgress setter passes the property name
 * to ViewModelBase.Set.
 */
using BelvaTra.UI;

namespace Zenterix.Advertise.WeChatGame.ViewModel
{
    /// <summary>
    /// 微信SDK下载视图
    /// </summary>
    public class WXSDKDownloadVM : ViewModelBase
    {
        private int _iProgress;
        /// <summary>
        /// 当前进度
        /// </summary>
        public int iProgress
        {
            get { return this._iProgress; }
            set
            {
                Set("iProgress", ref _iProgress, value);
            }
        }
    }
}
