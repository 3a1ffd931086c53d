/*
 * Bindable model for one fan badge task row, holding icons, a reward prop with count and price,
 * text pieces, a state, visibility and a task id. Each setter passes its own name and backing
 * field to ViewModelBase.Set, and nameof keeps that name in step with the property if it is
 * renamed.
 */
using BelvaTra.UI;

namespace Zenterix.ChatView.Model
{
    public class FansBadgeTaskItem : ViewModelBase
    {
        public string sIconUrl
        {
            get => _sIconUrl;
            set => this.Set(nameof(sIconUrl), ref _sIconUrl, value);
        }

        public int iPropId
        {
            get => _iPropId;
            set => this.Set(nameof(iPropId), ref _iPropId, value);
        }

        public string sPropIconUrl
        {
            get => _sPropIconUrl;
            set => this.Set(nameof(sPropIconUrl), ref _sPropIconUrl, value);
        }

        public int iPropNums
        {
            get => _iPropNums;
            set => this.Set(nameof(iPropNums), ref _iPropNums, value);
        }

        public int iPropItemPrice
        {
            get => _iPropItemPrice;
            set => this.Set(nameof(iPropItemPrice), ref _iPropItemPrice, value);
        }

        public string sTaskTitle
        {
            get => _sTaskTitle;
            set => this.Set(nameof(sTaskTitle), ref _sTaskTitle, value);
        }

        public string sPreContent
        {
            get => _sPreContent;
            set => this.Set(nameof(sPreContent), ref _sPreContent, value);
        }

        public string sSuffixContent
        {
            get => _sSuffixContent;
            set => this.Set(nameof(sSuffixContent), ref _sSuffixContent, value);
        }

        public string sBtnText
        {
            get => _sBtnText;
            set => this.Set(nameof(sBtnText), ref _sBtnText, value);
        }

        public int iState
        {
            get => _iState;
            set => this.Set(nameof(iState), ref _iState, value);
        }

        public bool bShowTaskItem
        {
            get => _bShowTaskItem;
            set => this.Set(nameof(bShowTaskItem), ref _bShowTaskItem, value);
        }

        public int iTaskId
        {
            get => _iTaskId;
            set => this.Set(nameof(iTaskId), ref _iTaskId, value);
        }

        /// <summary>
        /// Text fields start as empty strings, not null, so bound text shows blank before data
        /// arrives.
        /// </summary>
        string _sIconUrl = "";
        int _iPropId = 0;
        string _sPropIconUrl = "";
        int _iPropNums = 0;
        int _iPropItemPrice = 0;
        string _sTaskTitle = "";
        string _sPreContent = "";
        string _sSuffixContent = "";
        string _sBtnText = "";
        int _iState = 0;
        /// <summary>
        /// A new row stays hidden until bShowTaskItem is set to true.
        /// </summary>
        bool _bShowTaskItem = false;
        int _iTaskId = 0;
    }
}
