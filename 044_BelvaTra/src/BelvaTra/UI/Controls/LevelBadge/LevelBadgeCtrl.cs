/*
 * A WPF control that turns a badge level, a style and a gray flag into an image and a label.
 * Changing any of the three inputs runs one shared callback. The callback asks the shared
 * ConsumeLevelBageIcon for the gray or light image and writes BadgeLevelImg and BadgeLevelText.
 */
using BelvaTra.Log;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BelvaTra.UI.Controls.LevelBadge
{
    public class LevelBadgeCtrl : UserControl
    {
        static LevelBadgeCtrl()
        {
            // Overrides the default style key so WPF looks up a default style keyed to
            // LevelBadgeCtrl rather than to UserControl.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LevelBadgeCtrl), new FrameworkPropertyMetadata(typeof(LevelBadgeCtrl)));
        }

        /// <summary>
        /// BadgeStyle, BadgeLevel and IsGray all register the same callback, which runs only when a
        /// value actually changes. A control left at the defaults of 0, 0 and false never computes
        /// an image until one input is set to something else.
        /// </summary>
        public static readonly DependencyProperty BadgeStyleProperty =
           DependencyProperty.Register("BadgeStyle", typeof(int), typeof(LevelBadgeCtrl), new PropertyMetadata(OnLevelBadgeKeyPropertyChange));
        public int BadgeStyle
        {
            get { return (int)GetValue(BadgeStyleProperty); }
            set { SetValue(BadgeStyleProperty, value); }
        }

        public static readonly DependencyProperty BadgeLevelProperty =
           DependencyProperty.Register("BadgeLevel", typeof(int), typeof(LevelBadgeCtrl), new PropertyMetadata(OnLevelBadgeKeyPropertyChange));
        public int BadgeLevel
        {
            get { return (int)GetValue(BadgeLevelProperty); }
            set { SetValue(BadgeLevelProperty, value); }
        }

        public static readonly DependencyProperty IsGrayProperty =
           DependencyProperty.Register("IsGray", typeof(bool), typeof(LevelBadgeCtrl), new PropertyMetadata(OnLevelBadgeKeyPropertyChange));
        public bool IsGray
        {
            get { return (bool)GetValue(IsGrayProperty); }
            set { SetValue(IsGrayProperty, value); }
        }

        /// <summary>
        /// 等级徽章图片
        /// </summary>
        public static readonly DependencyProperty BadgeLevelImgProperty =
           DependencyProperty.Register("BadgeLevelImg", typeof(ImageSource), typeof(LevelBadgeCtrl));
        /// <summary>
        /// Written only by the change callback in this class; BadgeLevelText below works the same
        /// way.
        /// </summary>
        public ImageSource BadgeLevelImg
        {
            get { return (ImageSource)GetValue(BadgeLevelImgProperty); }
            set { SetValue(BadgeLevelImgProperty, value); }
        }

        /// <summary>
        /// 等级文字
        /// </summary>
        public static readonly DependencyProperty BadgeLevelTextProperty =
           DependencyProperty.Register("BadgeLevelText", typeof(string), typeof(LevelBadgeCtrl));
        public string BadgeLevelText
        {
            get { return (string)GetValue(BadgeLevelTextProperty); }
            set { SetValue(BadgeLevelTextProperty, value); }
        }

        private static void OnLevelBadgeKeyPropertyChange(DependencyObject sender,
            DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (e.NewValue != null)
                {
                    var levelBadgeCtrl = sender as LevelBadgeCtrl;
                    if (levelBadgeCtrl != null)
                    {
                        // The callback reads all three current values, not just the one that
                        // changed, so the order in which they are set does not matter. Each change
                        // recomputes from the complete set.
                        if (levelBadgeCtrl.IsGray)
                        {
                            levelBadgeCtrl.BadgeLevelImg = ConsumeLevelBageIcon.Instance.GetGrayImage(levelBadgeCtrl.BadgeLevel, levelBadgeCtrl.BadgeStyle);
                        }
                        else {
                            levelBadgeCtrl.BadgeLevelImg = ConsumeLevelBageIcon.Instance.GetLightImage(levelBadgeCtrl.BadgeLevel, levelBadgeCtrl.BadgeStyle);
                        }

                        // Only style 0 shows the level as text, for example "42"; every other
                        // style clears the text.
                        if (levelBadgeCtrl.BadgeStyle==0)
                        {
                            levelBadgeCtrl.BadgeLevelText = levelBadgeCtrl.BadgeLevel.ToString();
                        }
                        else {
                            levelBadgeCtrl.BadgeLevelText = "";
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a failure inside the callback never
                // escapes the property setter that triggered it.
                LogUtils.Error("BadgeIcon", "OnFansBadgeKeyPropertyChange Exception: " + ex.Message);
            }
        }
    }
}
