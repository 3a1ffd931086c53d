/*
 * Multi-value converter that turns an upload state and its total and current counts into a top
 * margin, so a bound element can move with upload progress. Failures collapse the margin to zero,
 * and initial and finished states use the full 80. Stopped or running uploads scale that 80 by the
 * fraction done.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Zenterix.JiaoYou.OrderModule.Guru.ViewModel;

namespace Zenterix.JiaoYou.OrderModule.Guru.Convert
{
    class UploadStateToMargin : IMultiValueConverter
    {
        private static readonly Lazy<UploadStateToMargin> lazy = new Lazy<UploadStateToMargin>(() => new UploadStateToMargin());
        public static UploadStateToMargin Instance { get { return lazy.Value; } }

        #region IMultiValueConverter Members
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Takes the same input shape as UploadStateText: exactly three values, state then
                // total then current, with the counts boxed as long. Anything else, or an
                // exception, returns the 80 margin used for the initial state.
                if (values != null && values.Length == 3 && values[0] is GuruOrderApealVM.ApealPicItem.UPLOAD_STATE && values[1] is long && values[2] is long)
                {
                    GuruOrderApealVM.ApealPicItem.UPLOAD_STATE state = (GuruOrderApealVM.ApealPicItem.UPLOAD_STATE)values[0];
                    long total = (long)values[1];
                    long current = (long)values[2];
                    // States missing from the switch keep this 80 starting value.
                    var thickness = new Thickness(0, 80, 0, 0);
                    switch (state)
                    {
                        case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.file_not_exist:
                        case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.failt:
                            thickness = new Thickness(0, 0, 0, 0);
                            break;
                        case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.stop:
                        case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.uploading:
                            // Dividing as float avoids long division, which would give 0 until the
                            // upload finished. Current 30 of total 120 gives 0.25, so the top
                            // margin is 20.
                            thickness = new Thickness(0, 80 * (current / (float)total), 0, 0);
                            break;
                        case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.init:
                        case GuruOrderApealVM.ApealPicItem.UPLOAD_STATE.success:
                            thickness = new Thickness(0, 80, 0, 0);
                            break;
                    }
                    return thickness;
                }
            }
            catch
            {
            }
            return new Thickness(0, 80, 0, 0);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
        #endregion

    }
}
