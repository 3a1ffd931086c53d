/*
 * Maps an upload state to a text brush: red for a failed upload or a missing file, and white for
 * every other state.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Zenterix.JiaoYou.OrderModule.Guru.ViewModel;

namespace Zenterix.JiaoYou.OrderModule.Guru.Convert
{
    class UploadStateTextColor : IValueConverter
    {
        private static readonly Lazy<UploadStateTextColor> lazy = new Lazy<UploadStateTextColor>(() => new UploadStateTextColor());
        public static UploadStateTextColor Instance { get { return lazy.Value; } }

        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null value, a value of another type or an unlisted state also falls through to
                // white, so the text always receives a brush. A new SolidColorBrush is created on
                // every call instead of being shared.
                if (value != null && value is GuruOrderApealVM.ApealPicItem.UPLOAD_STATE)
                {
                    switch ((GuruOrderApealVM.ApealPicItem.UPLOAD_STATE)value)
                    {
                        case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.file_not_exist:
                        case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.failt:
                            // Color.FromRgb sets alpha to 255, so both colours are fully opaque.
                            return new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.init:
                        case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.success:
                        case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.stop:
                        case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.uploading:
                            return new SolidColorBrush(Color.FromRgb(255, 255, 255));
                        default:
                            return new SolidColorBrush(Color.FromRgb(255, 255, 255));
                    }
                }
            }
            catch
            {
            }
            return new SolidColorBrush(Color.FromRgb(255, 255, 255));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
        #endregion

    }
}
