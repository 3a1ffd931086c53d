/*
 * Prop panel popup bound to the PropBarVM singleton. It greys out its grid whenever the view model
 * reports a gray-filter result of true and removes the effect on false. Tab clicks set the view
 * model's selected item type, and the popup's visibility is mirrored into IsPushPropPanelBtn.
 * ResetPropPanel returns the panel to the gift tab and scrolls all three lists back to the top.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Shader.Gray;
using BelvaTra.UI;
using VelreNex.WelriVo;
using BelvaTra.UI.Controls.Buttons;
using Zenterix.PropModule.ViewModel;

namespace Zenterix.PropModule.Module.PropView
{
    public partial class PropPanelPopup
    {
        public PropPanelPopup()
        {
            this.InitializeComponent();
            this.DataContext = PropBarVM.Instance;

            var vm = PropBarVM.Instance;
            if (vm != null)
            {
                // Subscribing and then applying the current result covers both later changes and a
                // state set before this popup was created.
                vm.DesPropPopupActGrayFilter += OnActGrayFilter;
                SetActGrayFilter(vm.DesPropPopupActGrayFilterResult);
            }
        }

        private void OnActGrayFilter(bool result)
        {
            // The event may arrive on any thread, but a WPF element's Effect can only be changed
            // on its own UI thread, so the change is queued there.
            Helper.InvokeOnUIAsync(() =>
            {
                SetActGrayFilter(result);
            });
        }
        
        private void SetActGrayFilter(bool result)
        {
            try
            {
                GrayFilter gray = null;
                // On false, gray stays null, and assigning null removes any effect already
                // present.
                if (result)
                {
                    gray = new GrayFilter();
                }
                this.PropPanelPopupGrid.Effect = gray;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public void ResetPropPanel()
        {
            try
            {
                TabGift.IsChecked = true; // 默认选中礼物
                PropScroll.ScrollToHome();
                NoblePropScroll.ScrollToHome();
                PrivilegePropScroll.ScrollToHome();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        #region 事件
        private void TabGift_OnClick(object sender, RoutedEventArgs e)
        {
            if (PropBarVM.Instance != null)
            {
                PropBarVM.Instance.SelItemType = PropBarVM.PropItemType.TypeProp;
            }
        }

        private void TabPrivilege_OnClick(object sender, RoutedEventArgs e)
        {
            if (PropBarVM.Instance != null)
            {
                PropBarVM.Instance.SelItemType = PropBarVM.PropItemType.TypePrivilegeProp;
            }
        }

        private void TabNoble_OnClick(object sender, RoutedEventArgs e)
        {
            if (PropBarVM.Instance != null)
            {
                PropBarVM.Instance.SelItemType = PropBarVM.PropItemType.TypeNobleProp;
            }
        }

        private void PropPanelPopup_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (PropBarVM.Instance != null)
            {
                // NewValue is the boxed IsVisible bool, so its "True" or "False" text parses back
                // to the same value.
                bool isOpen = bool.Parse(e.NewValue.ToString() ?? string.Empty);
                PropBarVM.Instance.IsPushPropPanelBtn = isOpen;
            }
        }
        #endregion
    }
}
