using BelvaTra;
using BelvaTra.Plugin.Interface;

namespace DaldeVio.Module.Welfare.ViewModel
{
    /// <summary>
    /// What the welfare popup plug-in (059, FenveTra) calls besides the main client's own views.
    /// </summary>
    public partial class WelfareVm
    {
        private IModulePlugin _welfareProxy;

        public void SetWelfareProxyPlugin(IModulePlugin plugin)
        {
            _welfareProxy = plugin;
        }

        /// <summary>
        /// A new entrance asks for the tasks and points only when a user is logged in; otherwise its
        /// red point stays off.
        /// </summary>
        public void CheckLoginState()
        {
            if (FXService.Instance.bLogined)
            {
                RefreshTaskCenterAndIntegral();
            }
            else
            {
                TaskFinishCount = 0;
            }
        }
    }
}
