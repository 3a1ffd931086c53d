using System.Windows.Controls;
using BelvaTra.LoginAgent.Setting;

namespace BelvaTra.LoginAgent.UI
{
    /// <summary>The account box of the login window: it offers the accounts signed in with before.</summary>
    public class AccountCombobox : ComboBox
    {
        public AccountCombobox()
        {
            IsEditable = true;
            TextSearch.SetTextPath(this, nameof(LocalLoginRecord.UserAccount));
            ItemsSource = LoginSetting.Instance.Records.ToArray();
        }
    }
}
