/*
 * Picks the first item of an ObservableCollection<OnTVSelectionItem> for binding. A null value, a
 * different collection type, an empty collection or an exception all yield the shared static
 * default item, so in those cases the binding gets an item instead of null.
 */
using Zenterix.ExtraBoxs.Module.TVView.Model;
using BelvaTra.Log;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{

    public class OnTVSelectionsToBefansInfo : IValueConverter
    {
        /// <summary>
        /// One default instance, with every property at its initial value, is reused for every
        /// fallback.
        /// </summary>
        static OnTVSelectionItem _defaultItem = new OnTVSelectionItem();
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return _defaultItem;
                }
                var data = value as ObservableCollection<OnTVSelectionItem>;
                if (data != null && data.Count > 0)
                {
                    return data[0];
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message, 2);
            }
            return _defaultItem;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

  }
