/*
 * Loads a game button's image asynchronously. Convert looks up the image URL for the current app
 * state in a state-keyed dictionary and returns an AsyncTask. That task starts the download and
 * later raises PropertyChanged for AsyncValue. A binding that should show the image therefore
 * targets AsyncValue on the returned object, not the converter result itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.Model;
using BelvaTra.UI;

namespace Zenterix.GameCenter.Converter
{
    public class GameButtonToImageSource : IMultiValueConverter
    {
        private static readonly Lazy<GameButtonToImageSource> Lazy = 
            new Lazy<GameButtonToImageSource>(() => new GameButtonToImageSource());
        public static GameButtonToImageSource Instance => Lazy.Value;
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values == null || values.Length < 2) return null;
                var _val = AppStateEnum.None;
                Enum.TryParse(values[0].ToString(), out _val);
                // A missing or empty dictionary gives null. A dictionary without the state's key
                // still gives an AsyncTask, but its URL is empty, so it never loads.
                if (!(values[1] is Dictionary<int, string> dic) || dic.Count <= 0) return null;
                var state = GameButtonHandler.GetBtnTextState(_val);
                var strImageUrl = dic.ContainsKey(state) ? dic[state] : string.Empty;
                return new AsyncTask(strImageUrl);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
        
        /// <summary>
        /// Raises its event once, when the image arrives. Until then AsyncValue stays null, and it
        /// stays null for good if the URL is blank or not a well-formed absolute URI.
        /// </summary>
        public class AsyncTask : INotifyPropertyChanged
        {
            public AsyncTask(string sUrl)
            {
                try
                {
                    if (string.IsNullOrWhiteSpace(sUrl) || !Uri.IsWellFormedUriString(sUrl, UriKind.Absolute))
                    {
                        return;
                    }
                        
                    var info = new ImageFunc.DownLoadImageInfo();
                    info.Url = sUrl;
                    info.BusinessName = "gamepage";
                    info.SaveFile = true;
                    LoadImageAsync(info);
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            }
            
            /// <summary>
            /// Fire-and-forget, so the constructor returns at once. When started on the UI thread,
            /// the continuation resumes there, so AsyncValue is set and the event raised on that
            /// thread.
            /// </summary>
            private async void LoadImageAsync(ImageFunc.DownLoadImageInfo info)
            {
                AsyncValue = await ImageFunc.GetIconImageAsync(info);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("AsyncValue"));
            }

            public event PropertyChangedEventHandler PropertyChanged;
            public object AsyncValue { get; set; }
        }
    }
}
