using System;
using System.Windows;
using BelvaTra.UI;
using Zenterix.CloudGame.Component;
using Zenterix.CloudGame.Interface;
using Zenterix.CloudGame.Utility;

namespace Zenterix.CloudGame.ViewModel
{
    /// <summary>
    /// The room's mode (which view shows) and this client's control of the game. The root
    /// (CloudGamePlugin) shows the view of each mode it switches to.
    /// </summary>
    internal class GameViewModel : ViewModelBase, IComponent, IModeSwitcher
    {
        private readonly FnQueryInterface _pFnQueryInterface;
        private GameMode _mode = GameMode.Mode_List;
        private GameControlState _controlState = GameControlState.NoControl;

        internal GameViewModel(FnQueryInterface fn)
        {
            _pFnQueryInterface = fn;
        }

        /// <summary>Raised with the new mode on each switch.</summary>
        internal event Action<GameMode> ModeChanged;

        /// <summary>Raised with the new state when ControlState changes.</summary>
        internal event Action<GameControlState> GameCtrlStateChanged;

        internal GameControlState ControlState
        {
            get { return _controlState; }
            set
            {
                if (_controlState == value)
                    return;
                _controlState = value;
                LogHelper.LogInfo($"game control state => {value}");
                GameCtrlStateChanged?.Invoke(value);
            }
        }

        public GameMode CurrentMode()
        {
            return _mode;
        }

        public void SwitchMode(GameMode mode)
        {
            LogHelper.LogInfo($"game mode {_mode} => {mode}");
            _mode = mode;
            ModeChanged?.Invoke(mode);
        }

        /// <summary>The resume popup's cancel: the game held by the play view is stopped.</summary>
        internal void StopGame()
        {
            _getPlayViewModel()?.StopGame();
        }

        /// <summary>
        /// The resume popup's start: the game the play view holds is resumed; the popup knows no
        /// report provinces, so the extra info is empty.
        /// </summary>
        internal void ResumeGame()
        {
            var vm = _getPlayViewModel();
            vm?.ResumeGame(vm.GetGameShowInfo(), vm.GetGameRunInfo(), new Model.GameExtraInfo());
        }

        private GamePlayViewModel _getPlayViewModel()
        {
            return _pFnQueryInterface?.Invoke(typeof(GamePlayViewModel).ToString()) as GamePlayViewModel;
        }

        public IComponent QueryInterface(string name)
        {
            return name == typeof(GameViewModel).ToString() ? this : null;
        }

        public FrameworkElement GetHostView(object param)
        {
            return null;
        }

        public void ServerPush(CYLANIA.CommChatRoomNotice notice)
        {
        }

        public void BusinessPush(ZENTERIX.ObroNiaClientCommNotice notice)
        {
        }
    }
}
