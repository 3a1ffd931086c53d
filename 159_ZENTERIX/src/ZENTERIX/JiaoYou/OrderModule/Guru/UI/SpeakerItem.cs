/*
 * A button that carries playback display state as dependency properties: a speaking flag, a text
 * value and an integer index. All three are read by its style rather than by the class.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoYou.OrderModule.Guru.UI
{
    /// <summary>
    /// 音频播放单元控制
    /// </summary>
    public class SpeakerItem : Button
    {
        static SpeakerItem()
        {
            // Redirects default style lookup to a style keyed by SpeakerItem instead of Button.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SpeakerItem), new FrameworkPropertyMetadata(typeof(SpeakerItem)));
        }
                
        #region DP

        public bool bIsSpeaking
        {
            get { return (bool)GetValue(bIsSpeakingProperty); }
            set { SetValue(bIsSpeakingProperty, value); }
        }
        /// <summary>
        /// When unset, bIsSpeaking is false, sSecValue is null and index is 0, since none of the
        /// three registrations supplies metadata.
        /// </summary>
        public static readonly DependencyProperty bIsSpeakingProperty = DependencyProperty.Register("bIsSpeaking", typeof(bool), typeof(SpeakerItem));

        public string sSecValue
        {
            get { return (string)GetValue(sSecValueProperty); }
            set { SetValue(sSecValueProperty, value); }
        }
        public static readonly DependencyProperty sSecValueProperty = DependencyProperty.Register("sSecValue", typeof(string), typeof(SpeakerItem));

        public int index
        {
            get { return (int)GetValue(indexProperty); }
            set { SetValue(indexProperty, value); }
        }
        public static readonly DependencyProperty indexProperty = DependencyProperty.Register("index", typeof(int), typeof(SpeakerItem));

        #endregion
    }
}
