extern alias daldevio;

namespace Zenterix.PlayerModel.Ui
{
    // The client's image radio (129's file, built in 096) under the name the player's XAML gives it.
    public class ImageTextRadio : daldevio::Zenterix.SettingModel.Ui.ImageTextRadio
    {
    }
}
