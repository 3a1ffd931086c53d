/*
 * Picks a text brush for an appeal picture's upload state: red for the failed and missing-file
 * states, and white for every other state, for null, and for a value that is not an upload state.
 * A new SolidColorBrush is built on each call rather than shared.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using Zenterix.OrderModule.ViewModel;

namespace Zenterix.OrderModule.Convert
{
    class UploadStateTextColor : IValueConverter
    {
        public static UploadStateTextColor Instance => Lazy.Value;
        private static readonly Lazy<UploadStateTextColor> Lazy = new Lazy<UploadStateTextColor>(() => new UploadStateTextColor());

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                //没有值返回白色
                if (value == null || !((value is GuruOrderApealVM.ApealPicItem.UPLOAD_STATE)))
                {
                    return new SolidColorBrush(Color.FromRgb(255, 255, 255));
                }
                switch ((GuruOrderApealVM.ApealPicItem.UPLOAD_STATE) value)
                {
                    case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.init:
                    case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.success:
                    case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.uploading:
                    case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.stop:
                        return new SolidColorBrush(Color.FromRgb(255, 255, 255));
                    case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.failt:
                    case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.file_not_exist:
                        return new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    default:
                        return new SolidColorBrush(Color.FromRgb(255, 255, 255));
                }
            }
            catch (Exception ex)
            {
                // An exception is logged by message, and the method still returns white.
                LogHelper.LogError(ex.Message);
            }
            return new SolidColorBrush(Color.FromRgb(255, 255, 255));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
