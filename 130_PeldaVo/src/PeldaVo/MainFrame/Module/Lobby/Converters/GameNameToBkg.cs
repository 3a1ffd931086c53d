/*
 * Turns a game name into the resource path of a card background, with the converter parameter
 * choosing the variant. Four exact game-name strings each have their own image set, and any other
 * name uses a shared "others" set. A null value or any exception gives the default card background
 * path. One shared instance is exposed through Instance.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace PeldaVo.MainFrame.Module.Lobby.Converters
{
    public class GameNameToBkg : IValueConverter
    {
        /// <summary>
        /// Created on first access; Lazy's default mode makes that creation thread-safe.
        /// </summary>
        public static GameNameToBkg Instance
        {
            get
            {
                return lazyInstance.Value;
            }
        }

        public object Convert(object value, Type targetType, object parameter,
         CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    // Stays empty when the parameter is not "1", "2" or "3", and the method then
                    // returns the resources folder path with no file name instead of the default
                    // image.
                    string sResImageName = "";
                    string sGameName = value.ToString();
                    // A null parameter throws here and is caught below, which returns the default
                    // background; the parameter is compared as text, so an int 1 and the string
                    // "1" behave alike.
                    string sFlag = parameter.ToString();

                    // Names must match exactly (ordinal, case-sensitive). For each name, flag 1
                    // gives the cloud-game background, 2 its hover variant and 3 the kaihei
                    // background.
                    if (sGameName == "英雄联盟")
                    {
                        if (sFlag == "1")
                        {
                            sResImageName = "lobby_cloud_game_lol_bkg.png";
                        }
                        else if (sFlag == "2")
                        {
                            sResImageName = "lobby_cloud_game_lol_bkg_hover.png";
                        }
                        else if (sFlag == "3")
                        {
                            sResImageName = "lobby_kaihei_lol_bkg.png";
                        }
                    }
                    else if (sGameName == "王者荣耀")
                    {
                        if (sFlag == "1")
                        {
                            sResImageName = "lobby_cloud_game_wangzhe_bkg.png";
                        }
                        else if (sFlag == "2")
                        {
                            sResImageName = "lobby_cloud_game_wangzhe_bkg_hover.png";
                        }
                        else if (sFlag == "3")
                        {
                            sResImageName = "lobby_kaihei_wangzhe_bkg.png";
                        }
                    }
                    else if (sGameName == "绝地求生")
                    {
                        if (sFlag == "1")
                        {
                            sResImageName = "lobby_cloud_game_juedi_bkg.png";
                        }
                        else if (sFlag == "2")
                        {
                            sResImageName = "lobby_cloud_game_juedi_bkg_hover.png";
                        }
                        else if (sFlag == "3")
                        {
                            sResImageName = "lobby_kaihei_juedi_bkg.png";
                        }
                    }
                    else if (sGameName == "和平精英")
                    {
                        if (sFlag == "1")
                        {
                            sResImageName = "lobby_cloud_game_heping_bkg.png";
                        }
                        else if (sFlag == "2")
                        {
                            sResImageName = "lobby_cloud_game_heping_bkg_hover.png";
                        }
                        else if (sFlag == "3")
                        {
                            sResImageName = "lobby_kaihei_heping_bkg.png";
                        }
                    }
                    else
                    {
                        // Example: value "X" with parameter "2" lands here and yields
                        // /PeldaVo.MainFrame;Component/Module/Lobby/Resources/lobby_cloud_game_others_game_bkg_hover.png.
                        if (sFlag == "1")
                        {
                            sResImageName = "lobby_cloud_game_others_game_bkg.png";
                        }
                        else if (sFlag == "2")
                        {
                            sResImageName = "lobby_cloud_game_others_game_bkg_hover.png";
                        }
                        else if (sFlag == "3")
                        {
                            sResImageName = "lobby_kaihei_others_game_bkg.png";
                        }
                    }

                    // The result is a string path, not an ImageSource, so it relies on the target
                    // property's type conversion.
                    return "/PeldaVo.MainFrame;Component/Module/Lobby/Resources/" + sResImageName;
                }
            }
            catch
            {
            }

            return "/PeldaVo.MainFrame;Component/Module/Lobby/Resources/lobby_default_card_bkg.png";
        }

        /// <summary>
        /// One-way only: converting back always gives null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
        private static Lazy<GameNameToBkg> lazyInstance = new Lazy<GameNameToBkg>(() =>
        {
            return new GameNameToBkg();
        });
    }
}
