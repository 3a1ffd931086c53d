/*
 * Computes the top margin of an element laid over an upload preview from a multi-binding of upload
 * state, total size and uploaded count. While uploading or stopped, the top margin is 80 scaled by
 * the uploaded fraction. Failed and missing-file states give 0, while success, init, bad input and
 * exceptions give 80.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Zenterix.OrderModule.ViewModel;

namespace Zenterix.OrderModule.Convert
{
    /// <summary>
    /// 上传状态 =》 覆盖上传进度的margin
    /// </summary>
    class UploadStateToMargin : IMultiValueConverter
    {
        public static UploadStateToMargin Instance => Lazy.Value;
        private static readonly Lazy<UploadStateToMargin> Lazy = new Lazy<UploadStateToMargin>(() => new UploadStateToMargin());

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values == null || values.Length != 3 || 
                   !(values[0] is GuruOrderApealVM.ApealPicItem.UPLOAD_STATE state) ||  
                   !(values[1] is long allSize) || 
                   !(values[2] is long progress)) 
                { 
                    // Fewer or more than three values, or size and progress not boxed as long,
                    // fall back to the full 80 top margin.
                    return new Thickness(0, 80, 0, 0);
                }

                var state1 = (GuruOrderApealVM.ApealPicItem.UPLOAD_STATE)values[0];
                //80的高度
                Thickness retValue = new Thickness(0, 80, 0, 0);
                switch (state1)
                {
                    case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.uploading:
                    case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.stop:
                        // Progress 30 of allSize 120 gives 0.25, so the top margin is 80 × 0.25 =
                        // 20; it reaches 80 when progress equals allSize.
                        retValue = new Thickness(0, 80*(progress/(float)allSize), 0, 0);
                        break;
                    case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.failt:
                    case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.file_not_exist:
                        retValue = new Thickness(0, 0, 0, 0);
                        break;
                    case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.success:
                    case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.init:
                        retValue = new Thickness(0, 80, 0, 0);
                        break;
                }
                // A state not listed in the switch leaves retValue at its starting 80.
                return retValue;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return new Thickness(0, 80, 0, 0);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
