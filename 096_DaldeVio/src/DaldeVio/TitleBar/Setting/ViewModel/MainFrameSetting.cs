/*
 * Holds main-window settings in one shared instance, with a default window size, skin and selected
 * page. bAnchorLiving and iStartModel post an AnchorLivingState message carrying both current
 * values whenever either of them actually changes. The other properties are plain values. Copy
 * takes every setting from another instance except the living flag.
 */
using BelvaTra.MsgBus;
using VelreNex.WelriVo;
using System;

namespace DaldeVio.TitleBar.Setting.ViewModel
{
    internal class MainFrameSetting
    {
        public static MainFrameSetting Instance => Lazy.Value;
        private static readonly Lazy<MainFrameSetting> Lazy =
                new(() => new MainFrameSetting());

        public int iSkinStyle
        {
            get;
            set;
        } = 1;
        public int iWindowShowWidth
        {
            get;
            set;
        } = 1285;
        public int iWindowShowHeight
        {
            get;
            set;
        } = 760;
        public int iActivity { get; set; } = 2;

        /// <summary>
        /// Setting the same value again posts nothing. The field is assigned before posting, so the
        /// message carries the new value.
        /// </summary>
        private bool _bAnchorLiving;
        public bool bAnchorLiving 
        {
            get => _bAnchorLiving;
            set
            {
                try
                {
                    if (_bAnchorLiving != value)
                    {
                        _bAnchorLiving = value;
                        PostAnchorLivingStateMsg();
                    }
                }
                catch
                {
                }
            }
        }

        private int _iStartModel;
        public int iStartModel
        {
            get => _iStartModel;
            set
            {
                try
                {
                    if (_iStartModel != value)
                    {
                        _iStartModel = value;
                        PostAnchorLivingStateMsg();
                    }
                }
                catch
                {
                }
            }
        }


        private void PostAnchorLivingStateMsg()
        {
            try
            {
                // Both values go out on every change, so any single message gives a receiver the
                // full state.
                var req = new AnchorLivingState()
                {
                    iStartModel = _iStartModel,
                    bLiving = bAnchorLiving
                };
                MsgService.PostMsg(req);
            }
            catch
            {
            }
        }

        public int iGameID { get; set; } = -102; // 首页
        public string sGameName { get; set; } = "首页";
        public int iStartShowHomePageSwtich { get; set; } = 1;  // 启动时显示游戏直播首页


        /// <summary>
        /// Copies through the iStartModel setter, so copying a different start model also posts an
        /// AnchorLivingState message; bAnchorLiving is not copied.
        /// </summary>
        public void Copy(MainFrameSetting setting)
        {
            this.iSkinStyle = setting.iSkinStyle;
            this.iWindowShowWidth = setting.iWindowShowWidth;
            this.iWindowShowHeight = setting.iWindowShowHeight;
            this.iActivity = setting.iActivity;
            this.iGameID = setting.iGameID;
            this.sGameName = setting.sGameName;
            this.iStartModel = setting.iStartModel;
            this.iStartShowHomePageSwtich = setting.iStartShowHomePageSwtich;
        }
    }
}
