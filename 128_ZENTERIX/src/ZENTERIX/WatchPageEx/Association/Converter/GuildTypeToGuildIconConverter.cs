/*
 * Picks one of three icons from the binding's ConverterParameter according to an integer guild
 * type code, and converts in one direction only. Convert resolves the code through GuildTypeUtil
 * and passes an index to GetIconFrom, while one lazily built shared instance serves all bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Zenterix.WatchPageEx.Association.Util;

namespace Zenterix.WatchPageEx.Association.Converter
{
    internal class GuildTypeToGuildIconConverter : IValueConverter
    {
        private static readonly Lazy<GuildTypeToGuildIconConverter> lazy =
            new Lazy<GuildTypeToGuildIconConverter>(() => new GuildTypeToGuildIconConverter());

        public static GuildTypeToGuildIconConverter Instance => lazy.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed int is handled; any other value, including null, gives null.
            if (value is int)
            {
                var v = (int) value;
                var t = GuildTypeUtil.FromType(v);

                // Jewel is checked before Pt; every other code takes slot 2.
                if (t.IsTargetType(EGuildType.EGuildType_Jewel))
                {
                    return this.GetIconFrom(parameter, 0);
                }

                if (t.IsTargetType(EGuildType.EGuildType_Pt))
                {
                    return this.GetIconFrom(parameter, 1);
                }

                return this.GetIconFrom(parameter, 2);
            }

            return null;
        }

        private object GetIconFrom(object parameter, int index)
        {
            // Works with an x:Array markup extension or a plain array; a missing slot yields null
            // instead of throwing.
            if (parameter is ArrayExtension ext && ext.Items.Count > index)
            {
                return ext.Items[index];
            }

            if (parameter is Array arr && arr.Length > index)
            {
                return arr.GetValue(index);
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
