/*
 * Shows at most one effect at a time from the queue held by EffectViewModel, choosing among the
 * noble, big-gift and activity controls by the model's exact type. UpdateEffectLayout pulls the
 * next model only while bIsFree is true. Each control's finish callback sets bIsFree back and
 * pulls again, so effects chain until the queue is empty. A message-bus handler also lifts the
 * whole grid by a reserved bottom height.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.RoomInteractive.Module.Effect.Model;
using System.Resources;
using BelvaTra.Dispatcher;
using Zenterix.RoomInteractive.ViewModel;

namespace Zenterix.RoomInteractive.Module.Effect
{
    /// <summary>
    /// EffectLayout.xaml 的交互逻辑
    /// </summary>
    public partial class EffectLayout : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// True while no effect is playing. It gates UpdateEffectLayout and is cleared only after a
        /// control accepts an item.
        /// </summary>
        private bool bIsFree = true;
        private int _iActivityPanelReserveHeight = 0;

        public EffectLayout()
        {
            this.DataContext = Zenterix.RoomInteractive.ViewModel.InteractiveVM.Instance;
            InitializeComponent();
            EffectViewModel.Instance.effectLayut = this;
            // The subscription is keyed by the message type's name string, and the margin change
            // is dispatched to the UI thread. A message of another type keeps the previous height
            // and reapplies it.
            UIDispatcher.Instance.Register(typeof (MsgBus.UPBusiness.ActivityPanelBottomReserve).ToString(),
                (obj) =>
                {
                    try
                    {
                        var model = obj as MsgBus.UPBusiness.ActivityPanelBottomReserve;
                        if (null != model)
                            _iActivityPanelReserveHeight = model.iHeightReserve;

                        BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                        {
                                var margin = this.RootGrid.Margin;
                                margin.Bottom = _iActivityPanelReserveHeight;
                                this.RootGrid.Margin = margin;
                        });
                    }
                    catch
                    {
                    }
                });
        }

        public void CleanEffect()
        {
            try
            {
                this.ctrlNobleEffect.CleanEffect();
                this.ctrlBigGiftEffect.CleanEffect();
                this.ctrlActivityEffect.CleanEffect();
                this.ctrlNobleEffect.Visibility = Visibility.Hidden;
                this.ctrlBigGiftEffect.Visibility = Visibility.Hidden;
                this.ctrlActivityEffect.Visibility = Visibility.Hidden;
                // Marks the layout free without pulling the next model. A later UpdateEffectLayout
                // call resumes the queue.
                bIsFree = true;
            }
            catch { }
        }

        /// <summary>
        /// 更新动景列表
        /// </summary>
        public void UpdateEffectLayout()
        {
            try
            {
                // While busy, new requests are ignored, and queued models wait for the finish
                // callback.
                if (!bIsFree) return;
                this.ctrlNobleEffect.Visibility = Visibility.Hidden;
                this.ctrlBigGiftEffect.Visibility = Visibility.Hidden;
                this.ctrlActivityEffect.Visibility = Visibility.Hidden;
                // The model is taken from the queue before its type is checked. An unrecognised
                // type is therefore dropped, and the layout stays free.
                object model = EffectViewModel.Instance.GetOneEffectModel();
                if (model == null) return;
                EffectItemInterface item = this.GetEffectLayoutItem(model);
                if (item == null) return;

                // ItemAnimaFinished becomes the control's finish callback, which closes the loop
                // back into this method.
                System.Windows.Controls.UserControl ctrlItem = item.InitItemLayout(this.ItemAnimaFinished);
                if (ctrlItem != null)
                {
                    bIsFree = false;
                    ctrlItem.Visibility = Visibility.Visible;
                    item.BeginAnimation();
                }
            }
            catch { }
        }
        private EffectItemInterface GetEffectLayoutItem(object model)
        {
            try
            {
                // The comparison is by exact type, so subclasses of these models match no control.
                if (model.GetType() == typeof(NobleEffectModel))
                {
                    this.ctrlNobleEffect.DataContext = model;
                    return ctrlNobleEffect;
                }
                else if (model.GetType() == typeof(BigGiftSepicalEffectModel))
                {
                    var sepicalModel = model as BigGiftSepicalEffectModel;
                    this.ctrlBigGiftEffect.UpdateBigEffectItem(sepicalModel);
                    return ctrlBigGiftEffect;
                }
                else if (model.GetType() == typeof(ActivityEffectModel))
                {
                    this.ctrlActivityEffect.DataContext = model;
                    return ctrlActivityEffect;
                }

            }
            catch { }
            return null;
        }

        // 动画完成回调事件
        private void ItemAnimaFinished()
        {
            try
            {
                // Freeing first lets the UpdateEffectLayout call start the next queued effect.
                bIsFree = true;
                this.UpdateEffectLayout();
            }
            catch { }
        }


        public bool UpdateBigGiftEffectCurrentItemCombo(int iPropId, long lUserid, int iComboCount)
        {
            try
            {
                // True only when the playing big-gift item matches both the sender and the gift.
                return ctrlBigGiftEffect.UpdateCombo(iPropId, lUserid, iComboCount);
            }
            catch { }
            return false;
        }
    }

}
