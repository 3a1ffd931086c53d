using System.Windows.Controls;
using Zenterix.PropModule.Model.Effect;

namespace Zenterix.PropModule.LocalUI.Effect
{
    /// <summary>0 the external applet is not connected, 1 it is, 2 its play thread ended.</summary>
    public enum EMExternalGiftPlayState
    {
        enNone = 0,
        enConneted = 1,
        enThreadEnd = 2,
    }

    /// <summary>A noble entering or renewing; its NobleEffectModel is the DataContext.</summary>
    public class NobleEffectCtrl : TimedEffectCtrl, EffectItemInterface
    {
        protected override bool HasItem => DataContext is NobleEffectModel;

        public void CleanEffect()
        {
            Clear();
        }

        protected override void OnFinished()
        {
            DataContext = null;
        }
    }

    public class SuperBigGiftEffectCtrl : TimedEffectCtrl, EffectItemInterface
    {
        private SuperEffectModel _item;

        protected override bool HasItem => _item != null;

        public void UpdateEffectItem(SuperEffectModel item)
        {
            _item = item;
            DataContext = item;
        }

        /// <summary>True when the combo belongs to the item that plays.</summary>
        public bool UpdateCombo(int iPropId, long lUserid, int iComboCount, bool bUpdate, long lComboSeqId)
        {
            if (_item == null || _item.iPropId != iPropId || _item.lUserId != lUserid || _item.lComboId != lComboSeqId)
            {
                return false;
            }
            _item.iComboCount = iComboCount;
            _item.bUpdateState = _item.bUpdateState || (bUpdate && _item.bCanUpdate);
            Replay();
            return true;
        }

        protected override void OnFinished()
        {
            _item = null;
        }
    }

    public class BaseDiyGiftEffectCtrl : TimedEffectCtrl
    {
        private DiyEffectModel _item;

        protected override bool HasItem => _item != null;

        public void UpdateEffectItem(DiyEffectModel item)
        {
            _item = item;
            DataContext = item;
        }

        public bool UpdateCombo(int iPropId, long lUserid, int iComboCount, long lComboSeqId)
        {
            if (_item == null || _item.iPropId != iPropId || _item.lUserId != lUserid || _item.lComboSeqId != lComboSeqId)
            {
                return false;
            }
            _item.iComboCount = iComboCount;
            Replay();
            return true;
        }

        protected override void OnFinished()
        {
            _item = null;
        }
    }

    public class BaseDiyMountsEffectCtrl : TimedEffectCtrl
    {
        private DiyMountsEffectModel _item;

        protected override bool HasItem => _item != null;

        public void UpdateEffectItem(DiyMountsEffectModel item)
        {
            _item = item;
            DataContext = item;
        }

        protected override void OnFinished()
        {
            _item = null;
        }
    }
}
