/*
 * WPF value converter that shows an element when the bound value's text contains any '#'-separated
 * fragment of the converter parameter, and collapses it otherwise, including on null input.
 */
using BelvaTra.Log;
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.HomePage2.Convert
{
    public class LikeToVisibility : IValueConverter
    {
        /// <summary>
        /// Built on first access to Instance, so bindings share one converter object.
        /// </summary>
        private static readonly Lazy<LikeToVisibility> Lazy
        = new Lazy<LikeToVisibility>(() => new LikeToVisibility());
        public static LikeToVisibility Instance => Lazy.Value;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null || parameter == null)
                {
                    return Visibility.Collapsed;
                }

                // Matching is by substring, not equality: value "abc" with parameter "x#b" gives
                // Visible because "abc" contains "b". An empty fragment, as in "a##b", matches any
                // value.
                string[] parameterStrings = parameter.ToString().Split("#");
                foreach (string tmp in parameterStrings)
                {
                    if (value.ToString().Contains(tmp))
                    {
                        return Visibility.Visible;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and falls through to Collapsed.
                LogUtils.Error("HyConverter", "EqualToVisibility Convert Exception: " + ex.Message);
            }

            return Visibility.Collapsed;
        }

        /// <summary>
        /// One-way only: conversion back always yields null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
