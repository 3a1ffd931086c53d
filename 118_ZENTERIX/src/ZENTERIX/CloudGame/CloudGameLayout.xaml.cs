using System.Windows.Controls;
using BelvaTra.UI;
using PeldaVo.Base.Room;
using PeldaVo.Base.User;
using Zenterix.CloudGame.Component;
using Zenterix.CloudGame.Interface;
using Zenterix.CloudGame.Module.Audience;
using Zenterix.CloudGame.Module.Game;
using Zenterix.CloudGame.Module.GameList;
using Zenterix.CloudGame.Module.GamePlayer;
using Zenterix.CloudGame.Module.Queue;
using Zenterix.CloudGame.ViewModel;

namespace Zenterix.CloudGame
{
    /// <summary>
    /// The cloud-game room: title, chat and toolbar around the view of the current GameMode. It
    /// creates the room's components and registers each in CGModelInstance, where they find each
    /// other.
    /// </summary>
    public partial class CloudGameLayout : UserControl
    {
        private readonly GameViewModel _gameViewModel;
        private readonly GameListView _listView;
        private readonly GameQueueView _queueView;
        private readonly GameQueueFinishView _queueFinishView;
        private readonly GamePlayView _playView;
        private readonly GameAudienceView _audienceView;

        public CloudGameLayout()
        {
            var models = CGModelInstance.Instance;
            _gameViewModel = new GameViewModel(models.QueryInterface);
            models.Register(_gameViewModel);
            models.Register(new StateMachine());
            models.Register(new GamePlayerProxy(models.QueryInterface));
            var queueViewModel = new GameQueueViewModel(models.QueryInterface);
            models.Register(queueViewModel);

            InitializeComponent();

            _listView = new GameListView();
            _queueView = new GameQueueView { DataContext = queueViewModel };
            _queueFinishView = new GameQueueFinishView { DataContext = queueViewModel };
            _playView = new GamePlayView();
            _audienceView = new GameAudienceView();
            foreach (var view in new Control[] { Title, Chat, Toolbar, _listView, _playView, _audienceView })
            {
                models.Register(view.DataContext as IComponent);
            }

            _gameViewModel.ModeChanged += mode => Helper.InvokeOnUIAsync(() => ShowMode(mode));
            ShowRoomMode();
        }

        /// <summary>
        /// The owner picks a game; the others watch the owner's. Asked on each room entered, the
        /// layout being kept.
        /// </summary>
        internal void ShowRoomMode()
        {
            _gameViewModel.SwitchMode(RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid)
                ? GameMode.Mode_List
                : GameMode.Mode_Audience);
        }

        /// <summary>Shows the view of the mode.</summary>
        internal void ShowMode(GameMode mode)
        {
            switch (mode)
            {
                case GameMode.Mode_List:
                    ModeHost.Content = _listView;
                    break;
                case GameMode.Mode_Queue:
                    ModeHost.Content = _queueView;
                    break;
                case GameMode.Mode_QueueFinish:
                    ModeHost.Content = _queueFinishView;
                    break;
                case GameMode.Mode_Play:
                    ModeHost.Content = _playView;
                    break;
                case GameMode.Mode_Audience:
                    ModeHost.Content = _audienceView;
                    break;
            }
        }
    }
}
