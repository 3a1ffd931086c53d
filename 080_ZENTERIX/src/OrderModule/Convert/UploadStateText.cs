/*
 * Turns an appeal picture's upload state, total size and uploaded count into a status text for a
 * multi-binding. Failed and missing-file states get fixed messages, uploading and stopped states
 * show a percentage of the form "25/100", and success and init show nothing. Input that is not
 * exactly three values of the expected types, or any exception, yields an empty string.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Zenterix.OrderModule.ViewModel;

namespace Zenterix.OrderModule.Convert
{
    /// <summary>
    /// 上传状态 =》文字
    /// </summary>
    class UploadStateText : IMultiValueConverter
    {
        public static UploadStateText Instance => Lazy.Value;
        private static readonly Lazy<UploadStateText> Lazy = new Lazy<UploadStateText>(() => new UploadStateText());

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // The size and progress must arrive boxed as long; an int or any other numeric
                // type fails the pattern and returns "".
                if (values == null || values.Length != 3 ||
                   !(values[0] is GuruOrderApealVM.ApealPicItem.UPLOAD_STATE state) ||
                   !(values[1] is long allSize) ||
                   !(values[2] is long progress))
                {
                    return "";
                }

                var state1 = (GuruOrderApealVM.ApealPicItem.UPLOAD_STATE)values[0];
                //80的高度
                switch (state1)
                {
                    case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.failt:
                        return "上传失败";
                    case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.uploading:
                    case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.stop:
                        // Float division keeps the fraction before scaling: progress 512 of
                        // allSize 2048 gives 0.25, then 25, so the text is "25/100". The int cast
                        // truncates, so 99.9 percent shows as 99.
                        return $"{(int)((progress / (float)allSize)*100)}/100";
                    case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.success:
                    case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.init:
                        return "";
                    case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.file_not_exist:
                        return "文件不存在";
                    default:
                        return new Thickness(0, 80 * (progress / (float)allSize), 0, 0);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return "";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
