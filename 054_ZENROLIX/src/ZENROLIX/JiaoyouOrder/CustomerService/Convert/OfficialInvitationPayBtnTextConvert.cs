/*
 * Turns a numeric payment status into the caption for the pay button: 3 means paid, 4 timed out
 * and 5 completed. Status 2, null, unparsable text and any other number all show the pay-now text.
 * The converter keeps no state, so the shared Instance can serve every binding.
 */
using System;
using System.Windows.Data;

namespace ZENROLIX.JiaoyouOrder.CustomerService.Convert
{
    public class OfficialInvitationPayBtnTextConvert : IValueConverter
    {
        private static readonly Lazy<OfficialInvitationPayBtnTextConvert> lazy = new(() => { return new OfficialInvitationPayBtnTextConvert(); });
        public static OfficialInvitationPayBtnTextConvert Instance { get { return lazy.Value; } }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return "立即支付";
            try
            {
                int iCurrent = -1;
                // A value that does not parse leaves 0, which matches no case, so it falls through
                // to the default caption.
                int.TryParse(value.ToString(), out iCurrent);
                switch (iCurrent)
                {
                    case 2:
                        return "立即支付";
                    case 3:
                        return "已支付";
                    case 4:
                        return "已超时";
                    case 5:
                        return "已完成";
                }
            }
            catch
            {
            }
            return "立即支付";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
