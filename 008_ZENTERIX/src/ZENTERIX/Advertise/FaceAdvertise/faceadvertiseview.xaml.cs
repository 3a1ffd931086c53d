/*
 * Code-behind for the face ad view. The constructor binds the control to one of two shared face-ad
 * view models from AdvertiseVM, chosen by iType, and subscribes to FaceAnimationView's start,
 * finish and error events. Those handlers show or hide parts of the ad by setting flags on that
 * view model, depending on the ad position in the event's FaceParameter. A click reads the clicked
 * animation's Tag as an ad type and passes it to AdvertiseVM. Every handler catches its own
 * exceptions and logs them under "Advertise".
 */
using BelvaTra.Log;
using BelvaTra.MsgBus;
using System;
using System.Windows.Media.Animation;
using Zenterix.Advertise.FaceAdvertise;
using Zenterix.Advertise.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.Advertise.Model;
using PriviZa;
using static PriviZa.EFaceAdType;
using BelvaTra.Tools;
using System.Collections.Concurrent;
using VelreNex.NORRORIA.SecPack;
using Wup;
using BelvaTra;

namespace Zenterix.Advertise.FaceAdvertise
{
    public partial class FaceAdvertiseView : UserControl
    {
        private readonly FaceAdvVmInfo _faceAdvVm;
        
        /// <summary>
        /// Types 1, 3 and 4 share the live view model and type 2 uses the match one. Any other
        /// value leaves both DataContext and _faceAdvVm unset.
        /// </summary>
        public FaceAdvertiseView(int iType)
        {
            try
            {
                InitializeComponent();
                if (iType == 3 || iType == 1 || iType == 4)
                {
                    DataContext = _faceAdvVm = AdvertiseVM.Instance.LiveFaceAdvVmInfo;
                }
                else if (iType == 2)
                {
                    DataContext = _faceAdvVm = AdvertiseVM.Instance.MatchFaceAdvVmInfo;
                }
                FaceAnimationView.InvokeFaceAnimationFinish += InvokeFaceAnimationFinish;
                FaceAnimationView.InvokeFaceAnimationStart += InvokeFaceAnimationStart;
                FaceAnimationView.InvokeFaceAnimationError += InvokeFaceAnimationError;
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", $"[FaceAdvertise] FaceAdvertiseView Exception: {e.Message}");
            }
            
        }
        private void InvokeFaceAnimationError(FaceParameter parameter)
        {
            try
            {
                if (parameter == null)
                {
                    LogUtils.Error("Advertise", "[FaceAdvertise] invokeFaceAnimationError, parameter is null.");
                    return;
                }

                // A game id that does not match is only logged, and the handler still goes on to
                // change the flags.
                if (parameter.GameId != AdvertiseVM.Instance.GameId)
                {
                    LogUtils.Error("Advertise", $"[FaceAdvertise] invokeFaceAnimationError, parameter.GameId:{parameter.GameId}, _advertiseVm.GameId:{AdvertiseVM.Instance.GameId}");
                }

                // Only the centre (None) and float-ball positions are handled here. An error on
                // any other position changes nothing and is only logged.
                if (parameter.FaceAdType == EFace_Ad_Type_None)
                {
                    _faceAdvVm.IsShowCenterFaceAdv = false;
                }
                else if (parameter.FaceAdType == EFace_Ad_Type_FloatBall)
                {
                    _faceAdvVm.IsShowRightBottomFaceAdv = false;
                }
                
                LogUtils.Error("Advertise", $"[FaceAdvertise] invokeFaceAnimationError, 拍脸位置:{parameter.FaceAdType}, 游戏品类:{parameter.GameId}");
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", "[FaceAdvertise]invokeFaceAnimationError Exception: " + e.Message);
            }
            
        }

        private void InvokeFaceAnimationStart(FaceParameter parameter)
        {
            try
            {
                if (parameter == null)
                {
                    LogUtils.Error("Advertise", "[FaceAdvertise] InvokeFaceAnimationStart, parameter is null.");
                    return;
                }

                if (parameter.GameId != AdvertiseVM.Instance.GameId)
                {
                    LogUtils.Error("Advertise", $"[FaceAdvertise] InvokeFaceAnimationStart, parameter.GameId:{parameter.GameId}, _advertiseVm.GameId:{AdvertiseVM.Instance.GameId}");
                }

                // Only the centre position reacts to a start. It switches the local config first
                // and then shows the centre ad.
                if (parameter.FaceAdType == EFace_Ad_Type_None)
                {
                    AdvertiseVM.Instance.ChangeLocalFaceAdvConfig_Switch();
                    _faceAdvVm.IsShowCenterFaceAdv = true;
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", "[FaceAdvertise]InvokeFaceAnimationStart Exception: " + e.Message);
            }

        }

        private void InvokeFaceAnimationFinish(FaceParameter parameter)
        {
            try
            {
                if (parameter == null)
                {
                    LogUtils.Error("Advertise", "[FaceAdvertise] InvokeFaceAnimationFinish, parameter is null.");
                    return;
                }

                if (parameter.GameId != AdvertiseVM.Instance.GameId)
                {
                    LogUtils.Error("Advertise", $"[FaceAdvertise] InvokeFaceAnimationFinish, parameter.GameId:{parameter.GameId}, _advertiseVm.GameId:{AdvertiseVM.Instance.GameId}");
                }

                // The close button is shown only once the centre animation has finished.
                if (parameter.FaceAdType == EFace_Ad_Type_None)
                {
                    _faceAdvVm.IsShowFaceAdvCloseBtn = true;
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", "[FaceAdvertise]invokeFaceAnimationError Exception: " + e.Message);
            }

        }

        private void FaceJump_Clicked(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var grid = sender as FaceAnimation;
                // Any sender that is not a FaceAnimation, and a missing Tag, are both turned into
                // exceptions so the shared catch logs them.
                if (!(sender is FaceAnimation))
                {
                    throw new Exception("grid is null.");
                }

                if (grid.Tag == null)
                {
                    throw new Exception("grid.Tag is null.");
                }

                var faceType = EFaceAdType.EFace_Ad_Type_None;
                // When parsing fails, TryParse sets faceType to the enum's zero value, not the
                // None value assigned above. A tag such as "EFace_Ad_Type_FloatBall" parses to
                // that member.
                Enum.TryParse(grid.Tag.ToString(), out faceType);
                AdvertiseVM.Instance.FaceAdvClickCmd(faceType);
            }
            catch (Exception exception)
            {
                LogUtils.Error("Advertise", "[FaceAdvertise]FaceJump_Clicked Exception: " + exception.Message);
            }
        }
    }
}
