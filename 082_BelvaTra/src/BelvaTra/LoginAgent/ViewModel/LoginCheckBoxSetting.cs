/*
 * Exposes three login checkbox options as bindable properties that hold no state of their own.
 * Each property reads and writes the LoginSetting singleton directly, and each setter stores the
 * value before raising change notification under its own name.
 */
using BelvaTra.UI;

namespace BelvaTra.LoginAgent.ViewModel;

public class LoginCheckBoxSetting : ViewModelBase
{
    public LoginCheckBoxSetting() { }
    public bool bIsAutoLogin
    {
        // Backed by the AutoLoginV2 setting.
        get { return Setting.LoginSetting.Instance.AutoLoginV2; }
        set
        {
            Setting.LoginSetting.Instance.AutoLoginV2 = value;
            RaisePropertyChanged(nameof(bIsAutoLogin));
        }
    }
    public bool bIsRemember
    {
        get { return Setting.LoginSetting.Instance.Remember; }
        set
        {
            Setting.LoginSetting.Instance.Remember = value;
            RaisePropertyChanged(nameof(bIsRemember));
        }
    }
    public bool bAgree
    {
        // Backed by the AutoAgree setting, so the agreement box keeps its state across uses.
        get { return Setting.LoginSetting.Instance.AutoAgree; }
        set
        {
            Setting.LoginSetting.Instance.AutoAgree = value;
            RaisePropertyChanged(nameof(bAgree));
        }
    }
}
