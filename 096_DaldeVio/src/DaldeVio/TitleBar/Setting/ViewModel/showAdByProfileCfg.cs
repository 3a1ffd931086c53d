/*
 * Carries one integer setting, showAdByProfile, which starts at 0.
 */
namespace DaldeVio.TitleBar.Setting.ViewModel
{
    public class showAdByProfileCfg
    {
        public int showAdByProfile
        {
            get;
            set;
        }
    }
}
