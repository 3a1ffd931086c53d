/*
 * View model for one face ad: its identity and game, its jump target, and the display state of the
 * centered placement and the bottom-right float-ball placement, each with an info string. Setting
 * either show flag to true also sends a show report for that placement through PatFaceVm.
 * CloseFaceAdv hides the centered ad and shows the bottom-right one when IsExistRightBottomFaceAdv
 * says it exists.
 */
using System.Text.Json.Serialization;
using Zenterix.Advertise.PatFace.ViewModel;
using BelvaTra.Log;
using BelvaTra.UI;

namespace Zenterix.Advertise.PatFace.Model
{
    /// <summary>
    /// 拍脸信息类
    /// </summary>
    internal class PatFaceInfo : ViewModelBase
    {
        private const string LogTag = "PatFace";

        /// <summary>
        /// 拍脸id
        /// </summary>
        public int FaceId { get; set; }

        /// <summary>
        /// 拍脸名称
        /// </summary>
        public string FaceName { get; set; } = "";

        /// <summary>
        /// 拍脸场景类型
        /// </summary>
        public PriviZa.EFaceAdSceneType FaceSceneType { get; set; }

        /// <summary>
        /// 游戏id
        /// </summary>
        public int GameId { get; set; }

        /// <summary>
        /// 游戏名称
        /// </summary>
        public string GameName { get; set; } = "";

        /// <summary>
        /// 当前是否展示右下角拍脸广告
        /// </summary>
        [JsonIgnore] public bool IsExistRightBottomFaceAdv = false;

        #region 跳转相关属性

        /// <summary>
        /// 跳转类型
        /// </summary>
        public int FaceJumpType { get; set; }

        /// <summary>
        /// 直播间id
        /// </summary>
        public long FaceJumpRoomId { get; set; }
        
        /// <summary>
        /// 拍脸跳转URL
        /// </summary>
        public string FaceJumpUrl { get; set; } = "";

        #endregion

        /// <summary>
        /// 是否展示中间拍脸广告样式(存储在内存中)
        /// </summary>
        private bool _isShowCenterFaceAdv;
        public bool IsShowCenterFaceAdv
        {
            get => _isShowCenterFaceAdv;
            set
            {
                Set(nameof(IsShowCenterFaceAdv), ref _isShowCenterFaceAdv, value);
                // The report is sent on every assignment of true, even when the flag was already
                // true, because the check does not depend on whether Set changed the stored value.
                if (value)
                {
                    // 抛送展示中间
                    PatFaceVm.Instance.ShowReportEventWithPropParam(PriviZa.EFaceAdType.EFace_Ad_Type_Face, this);
                }
            }
        }

        private string _centerFaceAdvInfo = "";

        /// <summary>
        /// 中间拍脸广告信息类对象定义
        /// </summary>
        public string CenterFaceAdvInfo
        {
            get => _centerFaceAdvInfo;
            set => SetProperty(ref _centerFaceAdvInfo, value);
        }

        /// <summary>
        /// 是否展示右下角悬浮球拍脸广告右上角的关闭按钮
        /// </summary>
        [JsonIgnore] private bool _isShowFaceAdvCloseBtn = false;

        /// <summary>
        /// 属性声明
        /// </summary>
        [JsonIgnore]
        public bool IsShowFaceAdvCloseBtn
        {
            get => _isShowFaceAdvCloseBtn;
            // Unlike the two show flags, this flag sends no report and has no other side effect.
            set => Set(nameof(IsShowFaceAdvCloseBtn), ref _isShowFaceAdvCloseBtn, value);
        }

        /// <summary>
        /// 是否展示右下角悬浮球拍脸广告样式
        /// </summary>
        [JsonIgnore]
        private bool _isShowRightBottomFaceAdv;

        public bool IsShowRightBottomFaceAdv
        {
            get => _isShowRightBottomFaceAdv;
            set
            {
                Set(nameof(IsShowRightBottomFaceAdv), ref _isShowRightBottomFaceAdv, value);
                // Same rule as the centered flag: every assignment of true reports, here with the
                // float-ball ad type.
                if (value)
                {
                    PatFaceVm.Instance.ShowReportEventWithPropParam(PriviZa.EFaceAdType.EFace_Ad_Type_FloatBall, this);
                }
            }
        }

        private string _rightBottomFaceAdvInfo = "";

        /// <summary>
        /// 右下角拍脸广告信息类对象定义
        /// </summary>
        public string RightBottomFaceAdvInfo
        {
            get => _rightBottomFaceAdvInfo;
            set => SetProperty(ref _rightBottomFaceAdvInfo, value);
        }

        /// <summary>
        /// 特殊情况: 中间拍脸广告不存在,但是右下角悬浮球拍脸广告存在
        /// 此时内存、磁盘按策略记录的对象PatFaceGameInfo需要清理, 但是PatFaceGameInfo记录的PatFaceInfo需要按策略保留。
        /// </summary>
        public void CloseFaceAdv()
        {
            // The centered ad is hidden first. The float ball is then shown only if
            // IsExistRightBottomFaceAdv was set beforehand, and showing it sends the float-ball
            // show report through the setter.
            IsShowCenterFaceAdv = false;
            if (IsExistRightBottomFaceAdv)
            {
                IsShowRightBottomFaceAdv = true;
            }

            LogUtils.Error(LogTag, "CloseFaceAdv, 不存在拍脸悬浮球!");
        }
    }
}
