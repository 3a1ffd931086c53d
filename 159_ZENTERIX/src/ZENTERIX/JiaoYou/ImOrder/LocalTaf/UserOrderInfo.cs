using BelvaTra.UILibrary.Helper;

namespace Zenterix.Jiaoyou.ImOrder.LocalTaf
{
    /// <summary>
    /// The current order's row in the IM order panel (ImOrderVm fills it from the order info).
    /// </summary>
    public class UserOrderInfo : ViewModelBase
    {
        private bool _bIsMaster = false;
        public bool bIsMaster
        {
            get { return _bIsMaster; }
            set { Set(nameof(bIsMaster), ref _bIsMaster, value); }
        }

        private string _sSkillName = "";
        public string sSkillName
        {
            get { return _sSkillName; }
            set { Set(nameof(sSkillName), ref _sSkillName, value); }
        }

        private string _sSkillUnit = "局";
        public string sSkillUnit
        {
            get { return _sSkillUnit; }
            set { Set(nameof(sSkillUnit), ref _sSkillUnit, value); }
        }

        private string _sSkillIco = "";
        public string sSkillIco
        {
            get { return _sSkillIco; }
            set { Set(nameof(sSkillIco), ref _sSkillIco, value); }
        }

        private long _iOrderCount;
        public long iOrderCount
        {
            get { return _iOrderCount; }
            set { Set(nameof(iOrderCount), ref _iOrderCount, value); }
        }

        private long _iServiceTime;
        public long iServiceTime
        {
            get { return _iServiceTime; }
            set { Set(nameof(iServiceTime), ref _iServiceTime, value); }
        }

        private int _iCurState;
        public int iCurState
        {
            get { return _iCurState; }
            set { Set(nameof(iCurState), ref _iCurState, value); }
        }

        private string _sPreState = "";
        public string sPreState
        {
            get { return _sPreState; }
            set { Set(nameof(sPreState), ref _sPreState, value); }
        }

        private string _sId = "";
        public string sId
        {
            get { return _sId; }
            set { Set(nameof(sId), ref _sId, value); }
        }

        private string _sToast = "";
        public string sToast
        {
            get { return _sToast; }
            set { Set(nameof(sToast), ref _sToast, value); }
        }

        private string _sExtern = "";
        public string sExtern
        {
            get { return _sExtern; }
            set { Set(nameof(sExtern), ref _sExtern, value); }
        }

        private long _lRemain;
        public long lRemain
        {
            get { return _lRemain; }
            set { Set(nameof(lRemain), ref _lRemain, value); }
        }
    }
}
