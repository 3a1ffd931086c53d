/*
 * Holds one custom chat decoration image for binding. Width, height and raw bytes raise change
 * notifications through ViewModelBase, so bound views refresh when any of them is replaced.
 */
using System.Runtime.CompilerServices;
using BelvaTra.UILibrary.Helper;

namespace Zenterix.RoomInteractive.Chat
{
    public class CustomVestInfo : ViewModelBase
    {
        public int iImageWidth
        {
            get => _iImageWidth;
            set
            {
                _iImageWidth = value;
                RaisePropertyChanged("iImageWidth");
            }
        }

        public int iImageHeight
        {
            get => _iImageHeight;
            set
            {
                _iImageHeight = value;
                RaisePropertyChanged("iImageHeight");
            }
        }

        public byte[] ImageData
        {
            get => _ImageData;
            set
            {
                _ImageData = value;
                RaisePropertyChanged("ImageData");
            }
        }

        /// <summary>
        /// sImageUrl is a field rather than a property and raises no notification, so WPF bindings
        /// cannot observe it.
        /// </summary>
        public string sImageUrl = ""; // 图片地址


        private int _iImageWidth;

        private int _iImageHeight;


        private byte[] _ImageData;
    }
}
