namespace Zenterix.Login.ViewModel
{
    /// <summary>The verification codes the account login's second step asks for (UiStrategy).</summary>
    partial class LoginWndVM
    {
        private string _accountPicCode = "";
        public string AccountPicCode
        {
            get => _accountPicCode;
            set => Set(ref _accountPicCode, value);
        }

        private string _mobCode = "";
        public string MobCode
        {
            get => _mobCode;
            set => Set(ref _mobCode, value);
        }

        private string _hwCode = "";
        public string HwCode
        {
            get => _hwCode;
            set => Set(ref _hwCode, value);
        }
    }
}
