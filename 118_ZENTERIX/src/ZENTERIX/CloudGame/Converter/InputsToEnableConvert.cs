/*
 * Multi-value converter that enables a control only when each bound string is at least as long as
 * its matching minimum length. The minimum lengths come from a comma-separated parameter.
 */
using System;
using System.Windows.Data;

namespace Zenterix.CloudGame.Converter
{
    class InputsToEnableConvert : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Without a string parameter no rule applies, so the control stays enabled.
            string[] conditions = ParseConditions(parameter);
            if (conditions == null)
            {
                return true;
            }
            // An empty values array passes the loop and returns true.
            for (int i = 0; i < values.Length; i++)
            {
                object val = values[i];
                // Values past the end of the condition list get a null condition, which fails. For
                // example, parameter "2,4" with values "ab", "abcd", "x" gives false.
                string condition = i < conditions.Length ? conditions[i] : null;
                if (!IsValueSatisfiedCondition(val, condition))
                {
                    return false;
                }
            }
            return true;
        }

        private bool IsValueSatisfiedCondition(object value, string condition)
        {
            // A value that is not a string, including null or UnsetValue, fails the check.
            if (!(value is string valueStr))
            {
                return false;
            }

            if (string.IsNullOrEmpty(condition))
            {
                return false;
            }

            if (!int.TryParse(condition, out int minLength))
            {
                return false;
            }


            // For example, condition "4" passes for "abcd" and fails for "abc".
            return valueStr.Length >= minLength;
        }

        private string[] ParseConditions(object parameter)
        {
            if (parameter is string sPara)
            {
                return sPara.Split(',');
            }

            return null;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
