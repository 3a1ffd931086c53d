/*
 * Loads a barrage view at runtime from a separate assembly in the app's Local folder and forwards
 * calls to it through reflection. On the first Loaded event it finds a type named Impl, creates
 * the view and caches that type's static methods. It then applies the current VideoVM barrage
 * settings. Later public calls reach the view only through methods that were found; otherwise they
 * do nothing.
 */
using Zenterix.PlayerModel.ViewModel;
using MsgBus;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Zenterix.PlayerModel
{
    /// <summary>
    /// BarrageViewer.xaml 的交互逻辑
    /// </summary>
    public partial class BarrageViewer : UserControl
    {
        VideoVM vm;
        private FrameworkElement _barrageView = null;
        private MethodInfo _DoPushFun;
        private MethodInfo _DoSetBarrageInfo;
        private MethodInfo _DoCleanBarrage;
        private MethodInfo _DoClearTvBarrage;

        public BarrageViewer()
        {
            InitializeComponent();
            vm = VideoVM.Instance();
        }

        private void BarrageViewer_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control is shown again, so this check keeps the view
            // from being built and added a second time.
            if (_barrageView == null)
            {
                _loadBarrageComponet();
                if (_barrageView != null)
                    this.BarrageLayout.Children.Add(_barrageView);
            }
        }

        private void BarrageViewer_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private FrameworkElement _loadBarrageComponet()
        {
            try
            {
                // Any exception here, such as a missing file or a failing invoke, is caught and
                // null is returned. Methods not cached before the failure stay null, so their
                // wrappers do nothing.
                var _barrageViewAssembly = Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.ViewFrame.BarrageView.dll"));

                if (_barrageView == null)
                {
                    foreach (var type in _barrageViewAssembly.GetTypes())
                    {
                        if (type.Name == "Impl")
                        {
                            System.Reflection.MethodInfo m = type.GetMethod("CreateView");
                            // Invoke gets a null target, so the Impl methods are called as static
                            // methods.
                            _barrageView = m.Invoke(null, null) as FrameworkElement;
                            _DoPushFun = type.GetMethod("DoPush");
                            _DoSetBarrageInfo = type.GetMethod("SetBarrageInfo");
                            _DoCleanBarrage = type.GetMethod("CleanBarrage");
                            _DoClearTvBarrage = type.GetMethod("CleanTvBarrage");
                            // Passes the singleton's current settings so the new view starts in
                            // step with them.
                            _DoSetBarrageInfo?.Invoke(null, new object[] { vm.bBarrageVisible, vm.iBarrageMode, vm.iBarrageOpacity, vm.iBarrageFont });
                            break;
                        }
                    }
                }

                return _barrageView;
            }
            catch (Exception)
            {
            }
            return null;
        }

        public void DoPush(long lUri, List<byte> vData)
        {
            //弹幕接口
            if (vm.iVideoDecoderMode == (int)VideoDecMode.ModeNative)
            {
                // && binds tighter than ||, so lUri 1400 always passes, while 6298 passes only
                // when bFilterVideoTV is false.
                if (lUri == 1400 || lUri == 6298 && !CenterInfo.Instance().bFilterVideoTV)
                    _DoPushFun?.Invoke(null, new object[] { lUri, vData });
            }
        }

        public void SetBarrageInfo(bool bVisable, int iBarrageViewMode, int iBarrageTransparencyMode, int iFontSizeMode)
        {
            _DoSetBarrageInfo?.Invoke(null, new object[] { bVisable, iBarrageViewMode, iBarrageTransparencyMode, iFontSizeMode });
        }

        public void CleanBarrage()
        {
            _DoCleanBarrage?.Invoke(null, null);
        }

        public void ClearTvBarrage()
        {
            _DoClearTvBarrage?.Invoke(null, null);
        }
    }
}
