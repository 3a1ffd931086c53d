/*
 * Bindable entry for one game category, holding a name, an image and a selection flag that are all
 * set through SetProperty. IsSelected starts false.
 */
using BelvaTra.UI;
using System;
using System.Windows.Media.Imaging;

namespace Zenterix.GameCenter.Model
{
    public class GameTypeInfo : ViewModelBase
    {
        private string _tagName;

        private BitmapImage _tagImage;

        private bool _isSelected = false;

        public string TagName
        {
            get { return _tagName; }
            set
            {
                SetProperty(ref _tagName, value);
            }
        }

        public BitmapImage TagImage
        {
            get { return _tagImage; }
            set
            {
                SetProperty(ref _tagImage, value);
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                SetProperty(ref _isSelected, value);
            }

        }

        /// <summary>
        /// TagId and Index are plain auto-properties, so changing them does not pass through
        /// SetProperty the way the three properties above do.
        /// </summary>
        public long TagId { get; set; }

        public int Index { get; set; }
    }
}
