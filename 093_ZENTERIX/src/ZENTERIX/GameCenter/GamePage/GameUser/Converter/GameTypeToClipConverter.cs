/*
 * Picks a clip geometry for a 44 by 44 icon from a game type: mini games get a circle, while every
 * other type, and null or unparsable input, get a rounded square. The converter parameter is
 * ignored. Both geometries are built once per instance in the constructor, and the shared Instance
 * hands the same objects to every binding.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.GamePage.GameUser.Converter
{
    class GameTypeToClipConverter : IValueConverter
    {
        private static readonly Lazy<GameTypeToClipConverter> Lazy = new Lazy<GameTypeToClipConverter>(
            () =>
            {
                return new GameTypeToClipConverter();
            });

        public static GameTypeToClipConverter Instance => Lazy.Value;

        private readonly GeometryGroup _circleClip;
        private readonly GeometryGroup _rectClip;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null && Enum.TryParse(value.ToString(), out GameTypeEnum gameType))
                {
                    if(gameType == GameTypeEnum.MiniGame)
                    {
                        return _circleClip;
                    }
                    return _rectClip;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return _rectClip;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        public GameTypeToClipConverter()
        {
            // A corner radius of 22, half the 44 side, turns the rectangle into a full circle,
            // while the radius of 14 on the next line leaves rounded corners.
            _circleClip = new GeometryGroup { FillRule = FillRule.Nonzero, Children = new GeometryCollection { new RectangleGeometry(new Rect(0, 0, 44, 44), 22, 22) } };
            _rectClip = new GeometryGroup { FillRule = FillRule.Nonzero, Children = new GeometryCollection { new RectangleGeometry(new Rect(0, 0, 44, 44), 14, 14) } };
        }
    }
}
