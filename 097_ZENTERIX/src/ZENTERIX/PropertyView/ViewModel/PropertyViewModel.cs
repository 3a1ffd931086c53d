using System.Windows;
using BelvaTra.LocalStorage.Settings;
using BelvaTra.UILibrary.Helper;
using Wup.Jce;

namespace Zenterix.PropertyView.ViewModel
{
    /// <summary>
    /// The gift panel state that the send paths share: the send button position for the fly
    /// animation, the multi-guest switch, the free-gift count and whether the success box shows.
    /// </summary>
    public class PropertyViewModel : ViewModelBase
    {
        private static PropertyViewModel _instance = null;
        private static readonly object instanceLock = new object();

        private readonly PropertySetting setting = new PropertySetting();

        private PropertyViewModel()
        {
            if (setting.Load())
            {
                ShowMsgBox = setting.bShowMsgBox;
            }
        }

        public static PropertyViewModel Instance()
        {
            if (_instance == null)
            {
                lock (instanceLock)
                {
                    if (_instance == null)
                    {
                        _instance = new PropertyViewModel();
                    }
                }
            }
            return _instance;
        }

        public bool bIsJiaoYouModel { get; set; }

        public bool ShowMsgBox { get; set; } = true;

        private Point _curPosition;
        public Point CurPosition
        {
            get => _curPosition;
            set { Set(nameof(CurPosition), ref _curPosition, value); }
        }

        private int _iTigerFoodCount = 0;
        public int iTigerFoodCount
        {
            get => _iTigerFoodCount;
            set { Set(nameof(iTigerFoodCount), ref _iTigerFoodCount, value); }
        }

        public void SaveSetting()
        {
            setting.bShowMsgBox = ShowMsgBox;
            setting.Save();
        }

        private class PropertySetting : JceSettingStruct
        {
            public bool bShowMsgBox = true;

            public PropertySetting()
            {
                ModuleName = "PropertyView";
                ConfigName = "Property";
                SettingName = "PropertySetting";
            }

            public override void ReadFrom(JceInputStream _is)
            {
                bShowMsgBox = _is.Read(bShowMsgBox, 0, false);
            }

            public override void WriteTo(JceOutputStream _os)
            {
                _os.Write(bShowMsgBox, 0);
            }
        }
    }
}
