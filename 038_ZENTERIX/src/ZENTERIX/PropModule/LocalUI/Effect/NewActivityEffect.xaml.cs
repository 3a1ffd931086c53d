/*
 * Wraps a BaseActivityEffectCtrl in a UserControl that implements EffectItemInterface and forwards
 * the animation, layout, combo and clear calls to it. On load the control decides whether to host
 * the inner control directly in the Base panel or inside an ObroLia.SyncChromeCtrl, which it
 * creates only once. The first UpdateEffectItem call does the hosting, so that choice takes effect
 * only if loading happens first. This control's Visibility is copied onto the hosted controls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.PropModule.Model.Effect;

namespace Zenterix.PropModule.LocalUI.Effect
{
    /// <summary>
    /// NewActivityEffect.xaml 的交互逻辑
    /// </summary>
    public partial class NewActivityEffect : UserControl, EffectItemInterface
    {
        /// <summary>
        /// Created only in compatibility mode on the first load and kept across later loads because
        /// of the null check.
        /// </summary>
        private ObroLia.SyncChromeCtrl _syncPopupCtrl;

        private BaseActivityEffectCtrl _baseEffectCtrl = new BaseActivityEffectCtrl();

        private bool _bIsWin7CompatibilityMode;
        /// <summary>
        /// Set once the inner control has been added to Base, so later updates never add it a
        /// second time.
        /// </summary>
        private bool _bIsInit;

        public NewActivityEffect()
        {
            InitializeComponent();
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;
            this.IsVisibleChanged += OnVisableChange;
        }

        private bool IsWin7CompatibilityMode()
        {
            // More than one monitor selects compatibility mode whatever the OS version is.
            if (BelvaTra.Management.Utils.GetMonitorCount() > 1)
            {
                return true;
            }

            int major = 0;
            int minor = 0;
            int buidNumber = 0;
            BelvaTra.Management.Utils.GetNtVersionNumbers(ref major, ref minor, ref buidNumber);
            // Both parts must be within their limits: version 6.1 gives true, while 6.2 gives
            // false because minor 2 exceeds 1.
            if (major <= 6 && minor <= 1)
            {
                return true;
            }

            return false;
        }

        private void OnVisableChange(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Copies this control's Visibility rather than the IsVisible value that raised the
            // event, so the hosted controls stay in step.
            _baseEffectCtrl.Visibility = this.Visibility;
            if (_bIsWin7CompatibilityMode && _syncPopupCtrl != null)
            {
                _syncPopupCtrl.Visibility = this.Visibility;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            _bIsWin7CompatibilityMode = IsWin7CompatibilityMode();
            if (_bIsWin7CompatibilityMode && _syncPopupCtrl == null)
            {
                _syncPopupCtrl = new ObroLia.SyncChromeCtrl(null);

                _syncPopupCtrl.WindowInitialized += OnSyncWindowInitialized;
                _syncPopupCtrl.SoftwareRender = (int)ObroLia.SoftRender.SoftwareRenderForce;
                _syncPopupCtrl.HitFilterOption = (int)ObroLia.HitFilterOption.EnableMouseHitHandler;
                _syncPopupCtrl.NoActivateOption = (int)ObroLia.NoActivateOption.EnableNoActivateHandler;
            }
            // Starts hidden. If the control was visible, this change raises IsVisibleChanged,
            // which pushes Hidden down to the hosted controls.
            this.Visibility = Visibility.Hidden;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
        }

        public void UpdateEffectItem(NewActivityEffectModel item)
        {
            try
            {
                if (!_bIsInit)
                {
                    // The flag is only set in OnLoaded, so an update made before loading sees
                    // false and hosts the inner control directly.
                    if (_bIsWin7CompatibilityMode)
                    {
                        Base.Children.Add(_syncPopupCtrl);
                        _syncPopupCtrl.SetDisplayContent(_baseEffectCtrl);
                        _bIsInit = true;
                    }
                    else
                    {
                        Base.Children.Add(_baseEffectCtrl);
                        _bIsInit = true;
                    }
                }

                _baseEffectCtrl.UpdateEffectItem(item);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnSyncWindowInitialized(object sender, EventArgs e)
        {
            // The popup window may appear after visibility was last copied, so it is synced again
            // here and given the main window as owner.
            _baseEffectCtrl.Visibility = this.Visibility;

            if (_bIsWin7CompatibilityMode && _syncPopupCtrl != null)
            {
                _syncPopupCtrl.Visibility = this.Visibility;
                _syncPopupCtrl.SetOwner(Application.Current.MainWindow);
            }
        }

        public bool BeginAnimation()
        {
            return _baseEffectCtrl.BeginAnimation();
        }

        public UserControl InitItemLayout(Action callBack)
        {
            try
            {
                var result = _baseEffectCtrl.InitItemLayout(callBack);
                if (result == null)
                {
                    return null;
                }
                // Returns this wrapper rather than the inner result, so the caller places the
                // outer control. Null means the inner layout returned null or threw.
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
           _baseEffectCtrl?.Clear(); 
        }

        public bool UpdateCombo(int iPropId, long lUserid, int iComboCount, long lComboSeqId)
        {
            try
            {
                // Exceptions are logged and reported as false, the same result as an unsuccessful
                // update.
                return _baseEffectCtrl.UpdateCombo(iPropId, lUserid, iComboCount, lComboSeqId);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return false;
        }
    }
}
