/*
 * Wraps an inner DIY gift effect control and decides once, in the constructor, how to host it:
 * directly in the Base panel, or inside a SyncChromeCtrl when more than one monitor is attached or
 * the NT version check matches. The hosting tree is built on the first UpdateEffectItem call.
 * After that, each model update, animation start, layout init, combo update and clear is forwarded
 * to the inner control. This control's Visibility is copied onto the inner control, and in
 * compatibility mode onto the wrapper, both on visibility changes and when the wrapper's window is
 * initialized.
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
    /// DiyGiftEffectCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class DiyGiftEffectCtrl : UserControl, EffectItemInterface
    {
        /// <summary>
        /// Created only in compatibility mode, on the first UpdateEffectItem call, and null
        /// otherwise, which is why the visibility handlers test it.
        /// </summary>
        private SyncChromeCtrl _syncPopupCtrl;
        /// <summary>
        /// Created with the outer control and never replaced, so the forwarding members can reach
        /// it before any hosting tree exists.
        /// </summary>
        private BaseDiyGiftEffectCtrl _baseDiyEffectCtrl = new BaseDiyGiftEffectCtrl();
        /// <summary>
        /// Fixed for the control's lifetime, so a later change in monitor count is not picked up.
        /// </summary>
        private bool _bIsWin7CompatibilityMode;
        /// <summary>
        /// Set once the inner control has been placed under Base, so the hosting tree is built at
        /// most once.
        /// </summary>
        private bool _bIsInit = false;

        public DiyGiftEffectCtrl()
        {
            InitializeComponent();
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
            IsVisibleChanged += OnVisableChange;
            _bIsWin7CompatibilityMode = IsWin7CompatibilityMode();
        }

        /// <summary>
        /// True when GetMonitorCount reports more than one monitor; otherwise true only when the NT
        /// major version is at most 6 and the minor version is at most 1.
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

            // Both parts are compared separately: 6.1 gives true, 5.1 gives true, 6.2 gives false
            // and 10.0 gives false.
            if (major <= 6 && minor <= 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies this control's own Visibility value, not the inherited IsVisible state, onto the
        /// inner control and onto the wrapper if it exists.
        /// </summary>
        private void OnVisableChange(object sender, DependencyPropertyChangedEventArgs e)
        {
            _baseDiyEffectCtrl.Visibility = Visibility;
            if (_bIsWin7CompatibilityMode && _syncPopupCtrl != null)
            {
                _syncPopupCtrl.Visibility = Visibility;
            }

        }

        /// <summary>
        /// Starts hidden once loaded. If this changes IsVisible, OnVisableChange pushes the value
        /// to the hosted content.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Visibility = Visibility.Hidden;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
        }

        public void UpdateEffectItem(DiyEffectModel item)
        {
            try
            {
                if (!_bIsInit)
                {
                    if (_bIsWin7CompatibilityMode)
                    {
                        // The wrapper is added to Base and given the inner control as its display
                        // content, so in this mode the inner control is not a direct child of
                        // Base.
                        _syncPopupCtrl = new SyncChromeCtrl(null);
                        _syncPopupCtrl.WindowInitialized += OnSyncWindowInitialized;
                        _syncPopupCtrl.SoftwareRender = 1;
                        _syncPopupCtrl.HitFilterOption = 1;
                        _syncPopupCtrl.NoActivateOption = 1;

                        this.Base.Children.Add(_syncPopupCtrl);
                        _syncPopupCtrl.SetDisplayContent(_baseDiyEffectCtrl);
                        _bIsInit = true;
                    }
                    else
                    {
                        this.Base.Children.Add(_baseDiyEffectCtrl);
                        _bIsInit = true;
                    }
                }

                // Runs on every call, including the first, after hosting is in place; any
                // exception from building or updating is logged by message only and swallowed.
                _baseDiyEffectCtrl.UpdateEffectItem(item);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Raised by the wrapper. It re-applies the current Visibility and makes the application's
        /// main window the wrapper's owner.
        /// </summary>
        private void OnSyncWindowInitialized(object sender, EventArgs e)
        {
            _baseDiyEffectCtrl.Visibility = Visibility;

            if (_bIsWin7CompatibilityMode && _syncPopupCtrl != null)
            {
                _syncPopupCtrl.Visibility = Visibility;
                _syncPopupCtrl.SetOwner(Application.Current.MainWindow);
            }
        }

        public bool BeginAnimation()
        {
            return _baseDiyEffectCtrl.BeginAnimation();
        }

        /// <summary>
        /// Returns this outer control, not the inner one, when the inner layout init gives
        /// non-null; returns null on a null result or an exception.
        /// </summary>
        public UserControl InitItemLayout(Action callBack)
        {
            try
            {
                if (_baseDiyEffectCtrl.InitItemLayout(callBack) == null)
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

        public void Clear()
        {
            _baseDiyEffectCtrl?.Clear();
        }

        /// <summary>
        /// Passes the combo data through unchanged; an exception is logged and reported as false.
        /// </summary>
        public bool UpdateCombo(int iPropId, long lUserid, int iComboCount, long lComboSeqId)
        {
            try
            {
                return _baseDiyEffectCtrl.UpdateCombo(iPropId, lUserid, iComboCount, lComboSeqId);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return false;
        }
    }
}
