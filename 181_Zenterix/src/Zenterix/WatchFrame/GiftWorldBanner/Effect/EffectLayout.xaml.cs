/*
 * Shows queued effects one at a time. Each effect is either a noble effect or a big-gift effect,
 * each with its own child control. On construction the layout registers itself with the shared
 * EffectViewModel. UpdateEffectLayout runs only while bIsFree is set: it takes one model, chooses
 * the matching control, marks itself busy and starts the animation. The finish callback marks the
 * layout free and calls UpdateEffectLayout again, so effects play in a chain until no model is
 * returned. CleanEffect stops and hides both controls and marks the layout free without starting
 * the next effect.
 */
using System;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.GiftWorldBanner.Effect
{
    /// <summary>
    /// EffectLayout.xaml 的交互逻辑
    /// </summary>
    public partial class EffectLayout : UserControl
    {
        /// <summary>
        /// Set to false while an effect plays, so a second UpdateEffectLayout call does not start
        /// another effect on top of it.
        /// </summary>
        private bool bIsFree = true;
        public EffectLayout()
        {
            InitializeComponent();
            EffectViewModel.Instance().effectLayut = this;
        }

        public void CleanEffect()
        {
            try
            {

                this.NobleEffectCtrl.CleanEffect();
                this.BigGiftEffectCtrl.Clear();

                this.NobleEffectCtrl.Visibility = System.Windows.Visibility.Collapsed;
                this.BigGiftEffectCtrl.Visibility = System.Windows.Visibility.Collapsed;


                bIsFree = true;
            }
            catch
            {

            }
        }
        public void UpdateEffectLayout()
        {
            try
            {
                if (!bIsFree)
                {
                    return;
                }
                // Both controls are hidden first; only the control chosen for the new model is
                // made visible again.
                this.NobleEffectCtrl.Visibility = System.Windows.Visibility.Collapsed;
                this.BigGiftEffectCtrl.Visibility = System.Windows.Visibility.Collapsed;

                object model = EffectViewModel.Instance().GetOneEffectModel();
                if (model == null)
                {
                    return;
                }
                EffectItemInterface item = GetEffectLayoutItem(model);
                // For an unrecognised model, bIsFree stays true and nothing plays until the next
                // call.
                if (item == null)
                {
                    return;
                }
                this.bIsFree = false;
                UserControl content = item.InitItemLayout(ItemAnimaFinished);
                if (content != null)
                {
                   
                    content.Visibility = System.Windows.Visibility.Visible;
                    item.BeginAnimation();
                }
                else
                {
                    // A control that failed to set up counts as finished at once, so the chain
                    // moves on to the next model.
                    ItemAnimaFinished();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Compares exact runtime types, so only NobleEffectModel and BigGiftSepicalEffectItem are
        /// matched. The model is passed to the chosen control before the control is returned.
        /// </summary>
        private EffectItemInterface GetEffectLayoutItem(object model)
        {
            try
            {
                if (model.GetType() == typeof(NobleEffectModel))
                {
                    NobleEffectCtrl.DataContext = model as NobleEffectModel;
                    return NobleEffectCtrl;
                }
                else if (model.GetType() == typeof(BigGiftSepicalEffectItem))
                {
                    BigGiftSepicalEffectItem item = model as BigGiftSepicalEffectItem;
                    BigGiftEffectCtrl.UpdateBigEffectItem(item);

                    return BigGiftEffectCtrl;
                }
            }
            catch
            {
            }
            return null;
        }

        private void ItemAnimaFinished()
        {
            try
            {
                bIsFree = true;
                UpdateEffectLayout();
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Forwards a combo update to the big-gift control and returns its result, or false if it
        /// throws.
        /// </summary>
        public bool UpdateBigGiftEffectCurrentItemCombo(int iPropId, long lUserid, int iComboCount)
        {
            try
            {
                return BigGiftEffectCtrl.UpdateCombo(iPropId, lUserid, iComboCount);
            }
            catch
            {
            }
            return false;
        }
    }
}
