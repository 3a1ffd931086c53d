/*
 * Maps a noble level to the badge image shown on a pinned chat message. The static constructor
 * loads the three level images and a separate image for attribute type 66 from pack resources
 * once, and Convert parses the bound value through NobleCommon and picks from them. Attribute type
 * 66 takes precedence over the level. Levels 4, 5 and 6 map to array slots 0, 1 and 2, and any
 * other level, a null value or an exception gives null.
 */
extern alias anglelive;
using Zenterix.Converter.Interface;
using NobleCommon = anglelive::Zenterix.AngleLive.Converter.NobleCommon;
using ZENTERIX;
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.RoomInteractive.Convert
{
	class NobleChatTopImage : IValueConverter
    {
		private static BitmapImage[] _nobleImgs;

        private static BitmapImage imgLevelGod;

        /// <summary>
        /// If loading throws, the catch leaves the fields null or partly set, and Convert then
        /// yields null for the cases that depend on them.
        /// </summary>
        static NobleChatTopImage()
        {
			try
            {
                if (_nobleImgs == null)
                {
					_nobleImgs = new BitmapImage[3]
					{
						new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/Chat/NobelChatOnTop/4.png")),
						new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/Chat/NobelChatOnTop/5.png")),
						new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/Chat/NobelChatOnTop/6.png"))
					};
                }
                imgLevelGod = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/Chat/NobelChatOnTop/chaoshen.png"));
            }
            catch (Exception)
            {

            }
        }

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
			try
			{
				if (value != null)
				{
					var message = NobleCommon.GenerateNobleLevelInfoByObject(value);
					if (message == null)
					{
						return null;
					}
					if (message.iAttrType == 66)
					{
						return imgLevelGod;
					}
					int level = message.iNobleLevel;
					// Zero and negative levels return early; positive levels other than 4 to 6
					// reach the switch default and also give null.
					if (level <= 0)
					{
						return null;
					}
					switch (level)
					{
						case 4:
							return _nobleImgs[0];
						case 5:
							return _nobleImgs[1];
						case 6:
							return _nobleImgs[2];
						default:
							return null;
					}
				}
			}
            catch (Exception)
            {
            }
			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
