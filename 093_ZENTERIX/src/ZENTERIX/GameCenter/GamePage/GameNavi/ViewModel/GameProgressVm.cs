using System;
using BelvaTra.UI;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.GamePage.GameNavi.ViewModel
{
    /// <summary>
    /// The download widget of the left navigation: the newest game being got and how many are.
    /// </summary>
    internal class GameProgressVm : ViewModelBase
    {
        private static readonly Lazy<GameProgressVm> Lazy = new Lazy<GameProgressVm>(() => new GameProgressVm());

        public static GameProgressVm Instance => Lazy.Value;

        private MGameBase _appGameInfo;
        private int _downLoadCount;

        public MGameBase AppGameInfo
        {
            get { return _appGameInfo; }
            set { SetProperty(ref _appGameInfo, value); }
        }

        public int DownLoadCount
        {
            get { return _downLoadCount; }
            set { SetProperty(ref _downLoadCount, value); }
        }

        public void UpdateAppGameInfo(MGameBase game)
        {
            AppGameInfo = game;
        }

        public void UpdateDownLoadCount(int count)
        {
            DownLoadCount = count;
        }
    }
}
