using Zenterix.MiniProgram.Api.Manager;
using Zenterix.MiniProgram.Layout;
using Zenterix.MsgBus;
using ZENTERIX;

namespace Zenterix.MiniProgram.Util
{
    /// <summary>
    /// Single shared instance through the static TheManager: the API manager every hosted page
    /// calls, and the programs opened from their entrance buttons.
    /// </summary>
    class MiniProgramsManager
    {
        public static MiniProgramsManager TheManager = new MiniProgramsManager();

        private readonly MiniProgramApiManager _apiManager = new MiniProgramApiManager();
        private readonly PopupIndeqWinMiniProgramManager _popupIndepWinManager = new PopupIndeqWinMiniProgramManager();
        private bool _initialized;
        private long _indepWindowId;

        /// <summary>
        /// Every room view calls it; the APIs are set up once.
        /// </summary>
        public void Initialize()
        {
            if (_initialized)
            {
                return;
            }

            _initialized = true;
            _apiManager.Initialize();
        }

        public IApiInvoker GetNewMiniProgramApiInvoker(ExtMainTypeInfo extMainType)
        {
            return new MiniProgramApiInvoker(_apiManager, extMainType);
        }

        /// <summary>
        /// A logged-out user is asked to log in first; the program opens in a window of its own.
        /// </summary>
        public void ExecuteMiniProgram(ExtMain extMain)
        {
            if (!CenterInfo.Instance.bLogined)
            {
                LoginService.Instance.Login();
                return;
            }

            if (extMain == null)
            {
                return;
            }

            var window = new PopupIndepWindow(new ExtMainTypeInfo(extMain));
            window.SetInternalID(++_indepWindowId);
            _popupIndepWinManager.InsetPopupIndepWindow(_indepWindowId, window);
            window.Show();
        }
    }
}
