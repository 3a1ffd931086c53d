/*
 * Shows queued big-gift and special effects one at a time. UpdateEffectLayout asks BigEffectVM for
 * the next model. GetEffectLayoutItem matches the model's exact type to a control and loads it.
 * That control then calls ItemAnimaFinished when it finishes, which frees the bIsFree gate and
 * pulls the next model, so playback drives itself. Six of the controls come from the shared
 * SpecialEffectLayoutInstance and every use of them is null-guarded. A message-bus observer sets
 * the bottom margin of RootGrid, and the Update...Combo methods pass combo counts to the matching
 * control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ZENTERIX;
using BelvaTra;
using Zenterix.PropModule.Model.Effect;
using Zenterix.PropModule.ViewModel;
using Zenterix.PropModule.LocalUI.Effect;
using VelreNex.WelriVo;
namespace Zenterix.PropModule
{
    /// <summary>
    /// BigEffectLayout.xaml 的交互逻辑
    /// </summary>
    public partial class BigEffectLayout : UserControl
    {
        /// <summary>
        /// Links the control and the view-model singleton in both directions and subscribes to the
        /// message bus.
        /// </summary>
        public BigEffectLayout()
        {
            // Set before InitializeComponent so bindings declared in the XAML resolve against
            // BigEffectVM while the tree is built.
            this.DataContext = BigEffectVM.Instance;
            InitializeComponent();
            BigEffectVM.Instance.effectLayut = this;

            // InvokeBusRecv is handed each message's key and payload and does its own filtering by
            // key.
            MsgBusExImpl.Instance.AddObserver(InvokeBusRecv);
        }

        /// <summary>
        /// Last bottom reserve applied to RootGrid. Starting at 0 means a first message carrying 0
        /// is treated as unchanged and ignored.
        /// </summary>
        private int _iActivityPanelReserveHeight = 0;
        /// <summary>
        /// Acts only when the key equals the full type name of ActivityPanelBottomReserve, which is
        /// what Type.ToString returns. The payload is decoded into that struct and its iHeight
        /// becomes the reserve. Other keys are ignored, and decode errors are logged instead of
        /// propagating into the bus.
        /// </summary>
        private void InvokeBusRecv(string sKey, List<byte> data, BelvaTra.MsgBus.IMsgBus msgBus)
        {
            try
            {
                if (sKey == typeof(ActivityPanelBottomReserve).ToString())
                {
                    ActivityPanelBottomReserve stBottomReserve = Wup.WupHelper.ByteToResp<ActivityPanelBottomReserve>(data.ToArray());
                    SetActivityPanelBottomReserve(stBottomReserve.iHeight);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        //更新活动面板大小 单位：像素
        public void SetActivityPanelBottomReserve(int iBottomReserve)
        {
            // Repeated values are skipped, so no UI work is posted for an unchanged height.
            if (_iActivityPanelReserveHeight != iBottomReserve)
            {
                _iActivityPanelReserveHeight = iBottomReserve;
                // The field is assigned before posting and the lambda reads the field when it
                // runs. If several changes arrive before it executes, each posted update applies
                // the latest stored height.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    // Only the bottom edge changes and the other three are copied from the current
                    // margin; for example (10,0,10,0) with a reserve of 120 becomes (10,0,10,120).
                    this.RootGrid.Margin = new Thickness(
                        this.RootGrid.Margin.Left,
                        this.RootGrid.Margin.Top,
                        this.RootGrid.Margin.Right,
                        _iActivityPanelReserveHeight);
                });
            }
        }

        /// <summary>
        /// Clears every effect control, hides them all and reopens the gate. It does not start the
        /// next queued effect, so a later UpdateEffectLayout call is needed to resume playback.
        /// </summary>
        public void CleanEffect()
        {
            try
            {
                this.ctrlNobleEffect.CleanEffect();
                this.ctrlBigGiftEffect.CleanEffect();
                SpecialEffectLayoutInstance instance = SpecialEffectLayoutInstance.Instance;
                instance.SuperBigGift?.Clear();
                instance.DoodleGift?.Clear();
                instance.DiyGift?.Clear();
                instance.DiyMounts?.Clear();
                instance.NewActivity?.Clear();
                instance.ExternalGift?.Clear();
                HideAllEffectLayout();
                // Reset so the next UpdateEffectLayout is not blocked by the effect that was
                // playing when it was cleared.
                bIsFree = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Collapses the three controls owned by this layout and each shared control that exists.
        /// This leaves nothing visible until UpdateEffectLayout shows the next one.
        /// </summary>
        private void HideAllEffectLayout()
        {
            try
            {
                this.ctrlNobleEffect.Visibility = Visibility.Collapsed;
                this.ctrlBigGiftEffect.Visibility = Visibility.Collapsed;
                this.ctrlCustomtextEffect.Visibility = Visibility.Collapsed;
                SpecialEffectLayoutInstance instance = SpecialEffectLayoutInstance.Instance;
                if (instance.SuperBigGift != null)
                {
                    instance.SuperBigGift.Visibility = Visibility.Collapsed;
                }
                if (instance.DoodleGift != null)
                {
                    instance.DoodleGift.Visibility = Visibility.Collapsed;
                }
                if (instance.DiyGift != null)
                {
                    instance.DiyGift.Visibility = Visibility.Collapsed;
                }
                if (instance.DiyMounts != null)
                {
                    instance.DiyMounts.Visibility = Visibility.Collapsed;
                }
                if (instance.NewActivity != null)
                {
                    instance.NewActivity.Visibility = Visibility.Collapsed;
                }
                if (instance.ExternalGift != null)
                {
                    instance.ExternalGift.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// True while nothing plays. It becomes false only once a control has been initialized and
        /// shown, and true again through ItemAnimaFinished or CleanEffect.
        /// </summary>
        bool bIsFree = true;
        /// <summary>
        /// Order: check the gate, hide everything, take one model, resolve its control, initialize
        /// it with the finish callback, then show and animate it. An early return on a null model
        /// or a null control leaves bIsFree true, so the next call simply tries again.
        /// </summary>
        public void UpdateEffectLayout()
        {
            try
            {
                if (!bIsFree)
                {
                    return;
                }
                // Hiding happens before a model is taken, so the finished effect's control is
                // collapsed even when no further model is available.
                HideAllEffectLayout();
                object model = BigEffectVM.Instance.GetOneEffectModel();
                if (model == null)
                {
                    return;
                }
                EffectItemInterface item = GetEffectLayoutItem(model);
                if (item == null)
                {
                    return;
                }
                // ItemAnimaFinished is the completion callback that reopens the gate and fetches
                // the next model, closing the playback loop.
                UserControl iteml = item.InitItemLayout(ItemAnimaFinished);
                if (iteml != null)
                {
                    // The gate is closed before BeginAnimation, so a finish callback fired from
                    // inside BeginAnimation is not overwritten by a later assignment.
                    bIsFree = false;
                    iteml.Visibility = Visibility.Visible;
                    item.BeginAnimation();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }

        /// <summary>
        /// Loads a model into the control that plays it and returns that control. Matching uses
        /// GetType() ==, so only the exact listed types match and a subclass falls through. Returns
        /// null for an unlisted type, a shared control that does not exist, or after a logged
        /// exception.
        /// </summary>
        EffectItemInterface GetEffectLayoutItem(object model)
        {
            try
            {
                if (model.GetType() == typeof(NobleEffectModel))
                {
                    // The noble control is fed only through its DataContext, while every other
                    // branch calls an update method on its control.
                    this.ctrlNobleEffect.DataContext = model;
                    return this.ctrlNobleEffect;
                }
                else if (model.GetType() == typeof(BigGiftSepicalEffectModel))
                {
                    BigGiftSepicalEffectModel bigmodel = model as BigGiftSepicalEffectModel;
                    this.ctrlBigGiftEffect.UpdateBigEffectItem(bigmodel);
                    return this.ctrlBigGiftEffect;
                }
                else if (model.GetType() == typeof(NewActivityEffectModel))
                {
                    NewActivityEffectModel newmodel = model as NewActivityEffectModel;
                    NewActivityEffect ctrl = SpecialEffectLayoutInstance.Instance.NewActivity;
                    // When the shared control is missing, the update is skipped and the null
                    // returned makes UpdateEffectLayout stop without closing the gate.
                    ctrl?.UpdateEffectItem(newmodel);

                    return ctrl;
                }
                else if (model.GetType() == typeof(SuperEffectModel))
                {
                    SuperEffectModel supermodel = model as SuperEffectModel;
                    SuperBigGiftEffectCtrl ctrl = SpecialEffectLayoutInstance.Instance.SuperBigGift;
                    ctrl?.UpdateEffectItem(supermodel);
                    return ctrl;
                }
                else if (model.GetType() == typeof(DoodleGiftEffectModel))
                {
                    DoodleGiftEffectModel doodlemodel = model as DoodleGiftEffectModel;
                    DoodleGiftEffectCtrl ctrl = SpecialEffectLayoutInstance.Instance.DoodleGift;
                    ctrl?.UpdateEffectItem(doodlemodel);
                    return ctrl;
                }
                else if (model.GetType() == typeof(CustomTextEffectModel))
                {
                    CustomTextEffectModel customtext = model as CustomTextEffectModel;
                    ctrlCustomtextEffect?.UpdateEffectItem(customtext);
                    return ctrlCustomtextEffect;
                }
                else if (model.GetType() == typeof(DiyEffectModel))
                {
                    DiyEffectModel diyEffectModel = model as DiyEffectModel;
                    DiyGiftEffectCtrl ctrl = SpecialEffectLayoutInstance.Instance.DiyGift;
                    ctrl?.UpdateEffectItem(diyEffectModel);
                    return ctrl;
                }
                else if (model.GetType() == typeof(DiyMountsEffectModel))
                {
                    DiyMountsEffectModel diyMountsEffectModel = model as DiyMountsEffectModel;
                    var ctrl = SpecialEffectLayoutInstance.Instance.DiyMounts;
                    ctrl?.UpdateEffectItem(diyMountsEffectModel);
                    return ctrl;
                }
                else if (model.GetType() == typeof(ExternalEffectModel))
                {
                    var ctrl = SpecialEffectLayoutInstance.Instance.ExternalGift;
                    ExternalEffectModel externalEffectModel = model as ExternalEffectModel;
                    ctrl?.UpdateEffectItem(externalEffectModel);
                    return ctrl;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Completion callback given to each effect control: it reopens the gate and at once tries
        /// to start the next queued effect.
        /// </summary>
        private void ItemAnimaFinished()
        {
            bIsFree = true;
            UpdateEffectLayout();
        }

        /// <summary>
        /// Forwards a combo update to the big-gift control and returns its result, or false after a
        /// logged exception. The sibling methods below follow the same pattern and also return
        /// false when their shared control does not exist.
        /// </summary>
        public bool UpdateBigGiftEffectCurrentItemCombo(int iPropId, long lUserid, int iComboCount, bool bUpdate, long lComboSeqId)
        {
            try
            {
                return ctrlBigGiftEffect.UpdateCombo(iPropId, lUserid, iComboCount, bUpdate, lComboSeqId);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return false;
        }

        public bool UpdateSuperGiftEffectCurrentItemCombo(int iPropId, long lUserid, int iComboCount, bool bUpdate, long lComboSeqId)
        {
            try
            {
                SuperBigGiftEffectCtrl ctrl = SpecialEffectLayoutInstance.Instance.SuperBigGift;
                if (ctrl != null)
                {
                    return ctrl.UpdateCombo(iPropId, lUserid, iComboCount, bUpdate, lComboSeqId);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return false;
        }

        public bool UpdateDiyGiftEffectCurrentItemCombo(int iPropId, long lUserid, int iComboCount, long lComboSeqId)
        {
            try
            {
                DiyGiftEffectCtrl ctrl = SpecialEffectLayoutInstance.Instance.DiyGift;
                if (ctrl != null)
                {
                    return ctrl.UpdateCombo(iPropId, lUserid, iComboCount, lComboSeqId);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// The combo key comes from the model: iResourceId is passed as the id and lSenderUid as
        /// the user.
        /// </summary>
        public bool UpdateActivityEffectCurrentItemCombo(NewActivityEffectModel model)
        {
            try
            {
                NewActivityEffect ctrl = SpecialEffectLayoutInstance.Instance.NewActivity;
                if (ctrl != null)
                {
                    return ctrl.UpdateCombo(model.iResourceId, model.lSenderUid, model.iComboCount, model.lComboSeqId);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return false;
        }

        public bool UpdateExternalEffectCurrentItemCombo(ExternalEffectModel model)
        {
            try
            {
                ExternalEffectCtrl ctrl = SpecialEffectLayoutInstance.Instance.ExternalGift;
                if (ctrl != null)
                {
                    // A model whose iPropId is 0 is keyed by iResourceId instead; for example
                    // iPropId 0 with iResourceId 5012 calls UpdateCombo(5012, ...), while a
                    // non-zero iPropId is used as is.
                    if (model.iPropId == 0)
                        return ctrl.UpdateCombo(model.iResourceId, model.lUserId, model.iComboCount, model.lComboId);
                    else
                        return ctrl.UpdateCombo(model.iPropId, model.lUserId, model.iComboCount, model.lComboId);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return false;
        }
    }
}
