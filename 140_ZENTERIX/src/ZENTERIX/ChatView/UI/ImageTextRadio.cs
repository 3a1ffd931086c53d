namespace Zenterix.ChatView.UI
{
    // The client's image radio (129's file, built in 096) under the name the chat's XAML gives it.
    public class ImageTextRadio : Zenterix.SettingModel.Ui.ImageTextRadio
    {
    }
}
