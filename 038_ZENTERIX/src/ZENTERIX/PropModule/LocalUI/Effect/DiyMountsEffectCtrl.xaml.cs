/*
 * Hosts an inner DIY mounts effect control, either directly in the Base panel or inside a
 * SyncChromeCtrl. The wrapper is used when IsWin7CompatibilityMode finds several monitors or a
 * matching NT version, and it is owned by the application's main window once its window is
 * initialized. The host is chosen in the constructor and built on the first UpdateEffectItem call;
 * afterwards each update, animation start, layout init and clear goes to the inner control.
 * Visibility set on this control is copied to the inner control and to the wrapper when it exists.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.PropModule.Model.Effect;
using BelvaTra.Management;
using ObroLia;

namespace Zenterix.PropModule.LocalUI.Effect
{
    /// <summary>
    /// DiyMountsEffectCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class DiyMountsEffectCtrl : UserControl, EffectItemInterface
    {
        /// <summary>
        /// Stays null unless compatibility mode is on and UpdateEffectItem has run at least once.
        /// </summary>
        private SyncChromeCtrl _syncPopupCtrl;
        private BaseDiyMountsEffectCtrl _baseDiyMountsEffectCtrl = new BaseDiyMountsEffectCtrl();
        private bool _bIsWin7CompatibilityMode;
        /// <summary>
        /// Guards the one-time insertion of the inner control, directly or through the wrapper,
        /// under Base.
        /// </summary>
        private bool _bIsInit = false;

        public DiyMountsEffectCtrl()
        {
            InitializeComponent();
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
            IsVisibleChanged += OnVisableChange;
            _bIsWin7CompatibilityMode = IsWin7CompatibilityMode();
        }

        /// <summary>
        /// Several monitors give true at once. Otherwise, for example, version 6.1 gives true and
        /// 6.2 or 10.0 gives false.
        /// </summary>
        private bool IsWin7CompatibilityMode()
        {
            if (Utils.GetMonitorCount() > 1)
            {
                return true;
            }

            int major = 0;
            int minor = 0;
            int revision = 0;

            Utils.GetNtVersionNumbers(ref major, ref minor, ref revision);

            if (major <= 6 && minor <= 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Mirrors the Visibility property, not IsVisible, so a hidden ancestor alone does not hide
        /// the hosted content.
        /// </summary>
        private void OnVisableChange(object sender, DependencyPropertyChangedEventArgs e)
        {
            _baseDiyMountsEffectCtrl.Visibility = Visibility;
            if (_bIsWin7CompatibilityMode && _syncPopupCtrl != null)
            {
                _syncPopupCtrl.Visibility = Visibility;
            }
        }

        /// <summary>
        /// Hides the control after load until the host makes it visible again.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Visibility = Visibility.Hidden;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
        }

        public void UpdateEffectItem(DiyMountsEffectModel item)
        {
            try
            {
                // Hosting is built lazily here rather than in the constructor, so a control that
                // never receives an item adds nothing to Base.
                if (!_bIsInit)
                {
                    if (_bIsWin7CompatibilityMode)
                    {
                        _syncPopupCtrl = new SyncChromeCtrl(null);
                        _syncPopupCtrl.WindowInitialized += OnSyncWindowInitialized;
                        _syncPopupCtrl.SoftwareRender = 1;
                        _syncPopupCtrl.HitFilterOption = 1;
                        _syncPopupCtrl.NoActivateOption = 1;

                        this.Base.Children.Add(_syncPopupCtrl);
                        // In this mode the inner control is shown through the wrapper and is never
                        // a direct child of Base.
                        _syncPopupCtrl.SetDisplayContent(_baseDiyMountsEffectCtrl);
                        _bIsInit = true;
                    }
                    else
                    {
                        this.Base.Children.Add(_baseDiyMountsEffectCtrl);
                        _bIsInit = true;
                    }
                }

                // Each call forwards the model, and any exception is logged and swallowed.
                _baseDiyMountsEffectCtrl.UpdateEffectItem(item);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Re-applies visibility once the wrapper's window exists and attaches the application's
        /// main window as its owner.
        /// </summary>
        private void OnSyncWindowInitialized(object sender, EventArgs e)
        {
            _baseDiyMountsEffectCtrl.Visibility = Visibility;

            if (_bIsWin7CompatibilityMode && _syncPopupCtrl != null)
            {
                _syncPopupCtrl.Visibility = Visibility;
                _syncPopupCtrl.SetOwner(Application.Current.MainWindow);
            }
        }

        public bool BeginAnimation()
        {
            return _baseDiyMountsEffectCtrl.BeginAnimation();
        }

        /// <summary>
        /// Returns this outer control on success so the caller places the host, not the inner
        /// control; returns null on a null inner result or an exception.
        /// </summary>
        public UserControl InitItemLayout(Action callBack)
        {
            try
            {
                if (_baseDiyMountsEffectCtrl.InitItemLayout(callBack) == null)
                {
                    return null;
                }
                return this;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Clearing reaches the inner control only; the wrapper and hosting tree are kept.
        /// </summary>
        public void Clear()
        {
            _baseDiyMountsEffectCtrl?.Clear();
        }
    }
}
