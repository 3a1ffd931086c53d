/*
 * Multi-value converter that turns an upload state plus total and current counts into a status
 * label for an appeal picture. Failure and missing-file states get fixed text, and stopped or
 * in-progress uploads get a percentage. The initial and finished states show nothing.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Zenterix.JiaoYou.OrderModule.Guru.ViewModel;

namespace Zenterix.JiaoYou.OrderModule.Guru.Convert
{
    class UploadStateText : IMultiValueConverter
    {
        private static readonly Lazy<UploadStateText> lazy = new Lazy<UploadStateText>(() => new UploadStateText());
        public static UploadStateText Instance { get { return lazy.Value; } }

        #region IMultiValueConverter Members
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Needs exactly three values in the order state, total, current, with both counts
                // boxed as long. Boxed ints or any other shape skip the switch and return an empty
                // string, as does any exception.
                if (values != null && values.Length == 3 && values[0] is GuruOrderApealVM.ApealPicItem.UPLOAD_STATE && values[1] is long && values[2] is long)
                {
                    GuruOrderApealVM.ApealPicItem.UPLOAD_STATE state = (GuruOrderApealVM.ApealPicItem.UPLOAD_STATE)values[0];
                    long total = (long)values[1];
                    long current = (long)values[2];
                    switch (state)
                    {
                        case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.failt:
                            return "上传失败";
                        case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.stop:
                        case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.uploading:
                            // Float division keeps the fraction: current 30 of total 120 gives
                            // 0.25, which times 100 is 25 and shows as 25/100. The int cast
                            // truncates toward zero.
                            return $"{(int)((float)current / total * 100)}/100";
                        case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.init:
                        case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.success:
                            return "";
                        case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.file_not_exist:
                            return "文件不存在";
                        default:
                            return new Thickness( 0, 80 * (current / (float)total), 0, 0);
                    }
                }
            }
            catch
            {
            }
            return "";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
        #endregion

    }
}
