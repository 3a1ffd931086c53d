/*
 * Bundles what one game button displays: the linked AppGameInfo, numeric style codes for the
 * button and its text, untyped text and image values, and a QR-code flag. Every property writes
 * through the base class's SetProperty under its own property name.
 */
using BelvaTra.UI;

namespace Zenterix.GameCenterRoom.GameButton.Model
{
    public class GameButtonInfo : ViewModelBase
    {

        /// <summary>
        /// Starts at 1. If this value reaches GameButtonStyleSelector as the version, version 1
        /// takes that selector's ButtonStyleV2 path.
        /// </summary>
        private int _btnStyle = 1;

        private AppGameInfo _appGameInfo;
        public AppGameInfo AppGameInfo
        {
            get { return _appGameInfo; }
            set { SetProperty(ref _appGameInfo, value, "AppGameInfo"); }
        }

        private int _btnTextStyle;
        public int BtnTextStyle
        {
            get { return _btnTextStyle; }
            set { SetProperty(ref _btnTextStyle, value, "BtnTextStyle"); }
        }

        public int ButtonStyle
        {
            get { return _btnStyle; }
            set { SetProperty(ref _btnStyle, value, "ButtonStyle"); }
        }

        private object _btnTextInfo;
        public object BtnTextInfo
        {
            get { return _btnTextInfo; }
            set { SetProperty(ref _btnTextInfo, value, "BtnTextInfo"); }
        }

        /// <summary>
        /// Starts as an empty string, but because it is typed object it can hold any value.
        /// </summary>
        private object _btnImgUrl = "";
        public object BtnImgUrl
        {
            get { return _btnImgUrl; }
            set { SetProperty(ref _btnImgUrl, value, "BtnImgUrl"); }
        }

        private bool _isQrCode;
        public bool IsQrCode
        {
            get { return _isQrCode; }
            set { SetProperty(ref _isQrCode, value, "IsQrCode"); }
        }
    }
}
