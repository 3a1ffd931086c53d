using System;
using System.Threading.Tasks;
using BelvaTra.UI;
using Zenterix.GameCenter.ExternalModule;
using Zenterix.GameCenter.ViewModels;

namespace Zenterix.GameCenter
{
    /// <summary>
    /// The state of the Android engine the mobile games run in, as the game center sees it.
    /// </summary>
    public class EngineViewModel : ViewModelBase
    {
        private static readonly Lazy<EngineViewModel> Lazy = new Lazy<EngineViewModel>(() => new EngineViewModel());

        public static EngineViewModel Instance => Lazy.Value;

        private UpdateState _updateState = UpdateState.None;

        public UpdateState UpdateState
        {
            get { return _updateState; }
            set { SetProperty(ref _updateState, value); }
        }

        /// <summary>
        /// Asks the engine SDK, off the calling thread, whether the engine is there; without it
        /// every mobile game needs it installed first.
        /// </summary>
        public void CheckUpdate()
        {
            Task.Run(() =>
            {
                try
                {
                    if (UpdateState == UpdateState.Installing)
                        return;
                    UpdateState = QuerySdkWrapper.IsEngineInstalled() ? UpdateState.None : UpdateState.NeedUpdate;
                }
                catch (Exception ex)
                {
                    LogHelper.LogError($"EngineViewModel CheckUpdate error: {ex.Message}");
                }
            });
        }

        /// <summary>
        /// An app can be opened only once a pending engine install or update is done.
        /// </summary>
        public Task<bool> SomeAppNeedNewEngine(string packageName)
        {
            return Task.FromResult(UpdateState == UpdateState.NeedUpdate);
        }
    }
}
