/*
 * Code-behind for the face ad view: it holds one PatFaceInfo, which Init sets as both the field
 * and the DataContext, and turns animation callbacks and clicks into changes on it. The animation
 * element's error, start and finish events are hooked in the constructor. Start marks the ad as
 * seen in PatFaceVm and shows the center ad, finish reveals its close button, and error hides
 * whichever area failed. Clicks and close buttons forward to the PatFaceVm singleton for
 * navigation and reporting. Every handler only logs until Init has supplied the PatFaceInfo, and
 * each catches and logs its own exceptions.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Controls;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.UI;
using Zenterix.Advertise.PatFace.Model;
using Zenterix.Advertise.PatFace.ViewModel;
using PriviZa;
using PriviZa.Face;

namespace Zenterix.Advertise.PatFace.UI
{
    public partial class FaceAdvertiseView : UserControl
    {
        /// <summary>
        /// Shared by all handlers. It stays null until Init runs, and each handler returns early
        /// while it is null.
        /// </summary>
        private PatFaceInfo _faceAdvVm;

        public FaceAdvertiseView()
        {
            InitializeComponent();

            // Hooked here rather than in Init, so an animation event can arrive before Init; the
            // handlers' null check covers that case.
            FaceAnimationView.InvokeFaceAnimationFinish += InvokeFaceAnimationFinish;
            FaceAnimationView.InvokeFaceAnimationStart += InvokeFaceAnimationStart;
            FaceAnimationView.InvokeFaceAnimationError += InvokeFaceAnimationError;
        }

        internal void Init(PatFaceInfo ft)
        {
            // The field and the DataContext point to the same object, so the flags the handlers
            // set are on the object the XAML binds to.
            _faceAdvVm = ft;
            DataContext = ft;
        }

        #region 拍脸图回调

        private void InvokeFaceAnimationError(FaceParameter parameter)
        {
            try
            {
                if (_faceAdvVm == null)
                {
                    LogUtils.Error("PatFace", "invokeFaceAnimationError, _faceAdvVm is null.", 2);
                    return;
                }

                if (parameter == null)
                {
                    LogUtils.Error("PatFace", "invokeFaceAnimationError, parameter is null.", 2);
                    return;
                }

                // A GameId mismatch is only logged; processing continues and still changes the
                // flags for this view's ad.
                if (parameter.GameId != _faceAdvVm.GameId)
                {
                    LogUtils.Error("PatFace", $"invokeFaceAnimationError, parameter.GameId:{parameter.GameId}, _faceAdvVm.GameId: {_faceAdvVm.GameId}", 2);
                }

                // Only the area whose animation failed is hidden; for any other FaceAdType nothing
                // changes except the final log line.
                if (parameter.FaceAdType == EFaceAdType.EFace_Ad_Type_Face)
                {
                    _faceAdvVm.IsShowCenterFaceAdv = false;
                }
                else if (parameter.FaceAdType == EFaceAdType.EFace_Ad_Type_FloatBall)
                {
                    _faceAdvVm.IsShowRightBottomFaceAdv = false;
                }

                LogUtils.Error("PatFace", $"invokeFaceAnimationError, 拍脸位置:{parameter.FaceAdType}, 游戏品类:{parameter.GameId}", 2);
            }
            catch (Exception e)
            {
                LogUtils.Error("PatFace", "invokeFaceAnimationError Exception: " + e.Message, 2);
            }
        }

        private void InvokeFaceAnimationStart(FaceParameter parameter)
        {
            try
            {
                if (_faceAdvVm == null)
                {
                    LogUtils.Error("PatFace", "invokeFaceAnimationError, _faceAdvVm is null.", 2);
                    return;
                }

                if (parameter == null)
                {
                    LogUtils.Error("PatFace", "InvokeFaceAnimationStart, parameter is null.", 2);
                    return;
                }

                if (parameter.GameId != _faceAdvVm.GameId)
                {
                    LogUtils.Error("PatFace", $"InvokeFaceAnimationStart, parameter.GameId:{parameter.GameId}, _faceAdvVm.GameId: {_faceAdvVm.GameId}", 2);
                }

                // Only the center ad reacts to a start. Marking the face id closed in the local
                // config means an ad with show type 0 (show once) is refused by GetFaceSwitch on
                // later responses until its entry expires.
                if (parameter.FaceAdType == EFaceAdType.EFace_Ad_Type_Face)
                {
                    PatFaceVm.Instance.ChangeLocalFaceAdvConfig_Switch(_faceAdvVm.FaceId); //广告设置
                    _faceAdvVm.IsShowCenterFaceAdv = true; //显示中心动图
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("PatFace", "InvokeFaceAnimationStart Exception: " + e.Message, 2);
            }
        }

        private void InvokeFaceAnimationFinish(FaceParameter parameter)
        {
            try
            {
                if (_faceAdvVm == null)
                {
                    LogUtils.Error("PatFace", "invokeFaceAnimationError, _faceAdvVm is null.", 2);
                    return;
                }

                if (parameter == null)
                {
                    LogUtils.Error("PatFace", "InvokeFaceAnimationFinish, parameter is null.", 2);
                    return;
                }

                if (parameter.GameId != _faceAdvVm.GameId)
                {
                    LogUtils.Error("PatFace", $"InvokeFaceAnimationFinish, parameter.GameId:{parameter.GameId}, _faceAdvVm.GameId:{_faceAdvVm.GameId}", 2);
                }

                // The close button appears only after the center animation finishes; a float ball
                // finish changes nothing.
                if (parameter.FaceAdType == EFaceAdType.EFace_Ad_Type_Face)
                {
                    _faceAdvVm.IsShowFaceAdvCloseBtn = true; //显示拍脸图的关闭按钮
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("PatFace", "invokeFaceAnimationError Exception: " + e.Message, 2);
            }
        }

        #endregion

        #region 按钮回调

        /// <summary>
        /// 拍脸图关闭回调
        /// </summary>
        private void FaceAdvClose_Clicked(object sender, RoutedEventArgs e)
        {
            // Closes the center ad through the PatFaceInfo and then sends the close report with
            // the Face type; if the close step throws, the report is skipped.
            try
            {
                if (_faceAdvVm == null)
                {
                    LogUtils.Error("PatFace", "invokeFaceAnimationError, _faceAdvVm is null.", 2);
                    return;
                }

                //  点击关闭
                _faceAdvVm.CloseFaceAdv();

                // 关闭打点上报
                PatFaceVm.Instance.CloseReportEventWithPropParam(EFaceAdType.EFace_Ad_Type_Face, _faceAdvVm);
            }
            catch (Exception exception)
            {
                LogUtils.Error("PatFace", exception.Message, 2);
            }
        }

        /// <summary>
        /// 右下角悬浮拍脸图关闭回调
        /// </summary>
        private void FloatBallAdvClose_Clicked(object sender, RoutedEventArgs e)
        {
            // Unlike the center close, the float ball is hidden by clearing its flag directly,
            // then reported with the FloatBall type.
            try
            {
                if (_faceAdvVm == null)
                {
                    LogUtils.Error("PatFace", "invokeFaceAnimationError, _faceAdvVm is null.", 2);
                    return;
                }

                //  点击关闭
                _faceAdvVm.IsShowRightBottomFaceAdv = false;

                // 关闭打点上报
                PatFaceVm.Instance.CloseReportEventWithPropParam(EFaceAdType.EFace_Ad_Type_FloatBall, _faceAdvVm);
            }
            catch (Exception exception)
            {
                LogUtils.Error("PatFace", exception.Message, 2);
            }
        }

        /// <summary>
        /// 拍脸图点击回调
        /// <see cref="FaceJumpType"/>
        /// </summary>
        private void FaceAnimationView_Clicked(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (_faceAdvVm == null)
                {
                    LogUtils.Error("PatFace", "invokeFaceAnimationError, _faceAdvVm is null.", 2);
                    return;
                }

                // The center click goes through FaceAdvClickCmd, which navigates by jump type,
                // closes the center ad for this type and sends the click report.
                var eType = EFaceAdType.EFace_Ad_Type_Face;
                PatFaceVm.Instance.FaceAdvClickCmd(eType, _faceAdvVm);
            }
            catch (Exception exception)
            {
                LogUtils.Error("PatFace", exception.Message, 2);
            }
        }

        /// <summary>
        /// 右下角悬浮拍脸图点击回调
        /// <see cref="FaceJumpType"/>
        /// </summary>
        private void RightBottomFaceAnimationView_Clicked(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (_faceAdvVm == null)
                {
                    LogUtils.Error("PatFace", "invokeFaceAnimationError, _faceAdvVm is null.", 2);
                    return;
                }

                // For the float ball, the same command navigates and reports but leaves the ad
                // visible.
                var eType = EFaceAdType.EFace_Ad_Type_FloatBall;
                PatFaceVm.Instance.FaceAdvClickCmd(eType, _faceAdvVm);
            }
            catch (Exception exception)
            {
                LogUtils.Error("PatFace", exception.Message, 2);
            }
        }

        #endregion
    }
}
